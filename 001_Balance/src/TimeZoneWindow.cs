/*
 * Modal window that adds no members or behavior of its own to ControlModal.
 */
using UnityEngine;

public class TimeZoneWindow : ControlModal { }
