/*
 * Wraps a Spine skeleton and raises bone-update events for the local, world and completion stages
 * around LateUpdate.
 */
using Spine;

public delegate void UpdateBonesDelegate(ISkeletonAnimation skeletonRenderer);

public interface ISkeletonAnimation
{
    event UpdateBonesDelegate UpdateLocal;
    event UpdateBonesDelegate UpdateWorld;
    event UpdateBonesDelegate UpdateComplete;

    void LateUpdate();

    Skeleton Skeleton
    {
        get;
    }
}
