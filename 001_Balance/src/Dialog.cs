/*
 * Subclass of Control that adds no members and takes all its behaviour from Control.
 */
using UnityEngine;
using DG.Tweening;

public class Dialog : Control
{
}
