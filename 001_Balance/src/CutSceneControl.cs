/*
 * Plays a scripted conversation one speech at a time, showing each speaker's message and name and
 * a portrait on the left or right anchor. Init builds one hero view per distinct speaker name,
 * places the first left-side and first right-side speakers into the empty anchors, hides the rest,
 * and shows the first speech. Each OnNext, including one triggered by a close request, shows the
 * speech at currentSpeech and advances it. After the last speech, OnNext raises onComplete and
 * closes through the base class.
 */
using System;
using System.Collections.Generic;
using Balance;
using UnityEngine;
using UnityEngine.UI;

public class CutSceneControl : ControlWithDarkBack
{
    [SerializeField] protected Transform left;
    [SerializeField] protected Transform right;
    [SerializeField] protected Text heroName;
    [SerializeField] protected Text text;

    Speech[] conversation;
    /// <summary>
    /// Index of the next speech to show; it equals conversation.Length once every speech has been
    /// shown.
    /// </summary>
    int currentSpeech;
    public event Action onComplete = delegate { };

    /// <summary>
    /// Keyed by speech.hero.name, so a speaker with several lines reuses one view; it is created in
    /// Awake and must exist before Init runs.
    /// </summary>
    Dictionary<string, CutSceneHeroView> heroes;
    CutSceneHeroView leftHero;
    CutSceneHeroView rightHero;

    protected override void Awake()
    {
        base.Awake();
        heroes = new Dictionary<string, CutSceneHeroView>();
    }

    public void Init(CutScene cutScene)
    {
        Init(cutScene.conversation);
    }

    public void Init(Speech[] conversation)
    {
        this.conversation = conversation;

        foreach (var speech in conversation)
        {
            if (heroes.ContainsKey(speech.hero.name))
            {
                continue;
            }
            var hero = Scene.Instantiate(speech.hero.hero.asset);
            // Only the first speaker for each side is placed at once, while its anchor is still
            // empty; later speakers stay hidden until their own line.
            if (left.transform.childCount == 0
                && speech.leftSide)
            {
                hero.Activate(left);
                hero.Deactivate();
            }
            else if (right.transform.childCount == 0
                     && !speech.leftSide)
            {
                // Right-side portraits are mirrored horizontally before being attached.
                hero.transform.InvertScaleX();
                hero.Activate(right);
                hero.Deactivate();
            }
            else
            {
                hero.Hide();
            }
            heroes.Add(speech.hero.name, hero);
        }
        OnNext();
    }

    public void OnNext()
    {

        if (conversation.Length == currentSpeech)
        {
            onComplete();
            // Calls the base version directly, because this class's DoClose override calls OnNext
            // and would loop back here.
            base.DoClose();
            return;
        }

        var speech = conversation[currentSpeech];

        text.text = speech.message;
        heroName.text = speech.hero.heroName;

        var newHero = heroes[speech.hero.name];

        if (speech.leftSide)
        {
            // A different speaker on the same side replaces the previous one, which is hidden
            // rather than destroyed.
            if (leftHero != null && leftHero != newHero)
            {
                leftHero.Hide();
            }

            leftHero = newHero;

            // The speaker on the opposite side stays on screen but is deactivated while this side
            // talks.
            if (rightHero != null)
                rightHero.Deactivate();
        }
        else
        {
            if (rightHero != null && rightHero != newHero)
            {
                rightHero.Hide();
            }

            rightHero = newHero;

            if (leftHero != null)
                leftHero.Deactivate();
        }

        newHero.Activate(speech.leftSide ? left : right);
        currentSpeech++;
    }

    /// <summary>
    /// A close request advances the conversation instead, so the window only really closes after
    /// the last speech.
    /// </summary>
    protected override void DoClose()
    {
        OnNext();
    }
}
