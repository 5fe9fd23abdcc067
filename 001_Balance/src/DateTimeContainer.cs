/*
 * Holds a date and time as six separately serialized integers that Unity can save, and rebuilds a
 * DateTime from them on every read.
 */
using System;
using UnityEngine;

[Serializable]
public class DateTimeContainer
{
    [SerializeField] protected int year;
    [SerializeField] protected int month;
    [SerializeField] protected int day;
    [SerializeField] protected int hour;
    [SerializeField] protected int minute;
    [SerializeField] protected int second;

    public DateTimeContainer() { }

    public DateTime dateTime
    {
        get
        {
            // Field values outside DateTime's valid ranges make this constructor throw
            // ArgumentOutOfRangeException, such as the all-zero fields of a default-constructed
            // instance.
            return new DateTime(year, month, day, hour, minute, second);
        }
    }
}
