/*
 * On each state entry, finds the clip name whose hash matches the state's short-name hash and
 * passes it to the object's SkeletonMecanim with the state's loop flag; the first entry caches the
 * component and that hash map.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class SkeletonSMB : StateMachineBehaviour
{
	SkeletonMecanim skeleton;
	Dictionary<int, string> hashToName = new Dictionary<int, string>();

	public SkeletonSMB()
	{
	}

	void Check(Animator animator)
	{
		// A cached skeleton means the map is already built, so setup runs only once.
		if (skeleton != null)
			return;

		skeleton = animator.GetComponent<SkeletonMecanim>();
		AnimatorOverrideController overrideController = animator.runtimeAnimatorController as AnimatorOverrideController;
		if (overrideController != null)
		{
			// Keys each original clip's name hash to its override clip's name, or to the original
			// name when no override is set.
			foreach (AnimationClipPair pair in overrideController.clips)
				hashToName.Add(Animator.StringToHash(pair.originalClip.name), pair.overrideClip != null ? pair.overrideClip.name : pair.originalClip.name);
		}
		else
		{
			RuntimeAnimatorController controller = animator.runtimeAnimatorController;
			foreach (AnimationClip clip in controller.animationClips)
				hashToName[Animator.StringToHash(clip.name)] = clip.name;
		}
	}

	string GetAnimatorStateName(AnimatorStateInfo stateInfo)
	{
		// The state name must match a clip name; any other state name throws.
		return hashToName[stateInfo.shortNameHash];
	}

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		Check(animator);
		skeleton.Play(GetAnimatorStateName(stateInfo), stateInfo.loop);
	}
}
