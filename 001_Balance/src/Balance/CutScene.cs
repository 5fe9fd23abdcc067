/*
 * Cut scene data as an ordered Speech array; each Speech names a hero, a side flag and a Vector2
 * position, and gets its text from LC.T on messageKey.
 */
using System;
using NetworkProtocol;
using UnityEngine;
using FullInspector;

namespace Balance
{

public class CutScene : BalanceObject<CutScene>
{
    public Speech[] conversation;
}

[Serializable]
public class Speech
{
    public CutSceneHero hero;
    public bool leftSide;
    public Vector2 position;
    [SerializeField]
    protected string messageKey;
    
    public string message
    {
        get
        {
            return LC.T(messageKey);
        }
    }
}

}
