// Stand-in for the Unity engine: animation and audio. Nothing moves or sounds. An Animator has no clips, so a
// state it is told to play is over by the next frame (normalizedTime 1) and it is back in its empty default state;
// code that waits for an animation to finish goes on. When the played (or, on enabling, the default) state ends, the
// animation's end event "AnimationFinished" is sent to the object's scripts, as a clip's event is.
using System.Text;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationClipPair
    {
        public AnimationClip originalClip;
        public AnimationClip overrideClip;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public AnimationClipPair[] clips { get; set; } = new AnimationClipPair[0];
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        internal float time;

        public int fullPathHash { get { return name == null ? 0 : Animator.StringToHash("Base Layer." + name); } }
        public int shortNameHash { get { return name == null ? 0 : Animator.StringToHash(name); } }
        public float normalizedTime { get { return time; } }
        public float length { get { return 0f; } }
        public bool loop { get { return false; } }
        public bool IsName(string n) { return name != null && (n == name || n == "Base Layer." + name); }
    }

    public class Animator : Behaviour
    {
        string state;
        float startTime;
        int playFrame = -1;
        bool ending;

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            startTime = normalizedTime;
            playFrame = Loop.FrameCount;
            ending = true;
        }
        void OnEnable() { ending = true; }
        void Update()
        {
            if (!ending || playFrame == Loop.FrameCount) return;
            ending = false;
            foreach (var script in GetComponents<MonoBehaviour>()) Loop.Call(script, "AnimationFinished");
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (playFrame == Loop.FrameCount) return new AnimatorStateInfo { name = state, time = startTime };
            return new AnimatorStateInfo { time = 1f };
        }
        public bool IsInTransition(int layerIndex) { return false; }
        public void SetTrigger(string name) { }
        public void SetBool(string name, bool value) { }
        public void StopPlayback() { }
        public void Update(float deltaTime) { }

        // CRC-32 of the name, as the engine hashes state and parameter names.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (var b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        float vol = 1f;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float time { get; set; }
        public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; time = 0f; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public sealed class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }
}
