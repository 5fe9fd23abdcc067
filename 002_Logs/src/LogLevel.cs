/*
 * Bit flags for log severities, combined into masks that configs test against.
 */
using System;

[Flags]
public enum LogLevel
{
    None = 0,
    Exception = 1 << 0,
    Error = 1 << 1,
    Warning = 1 << 2,
    Info = 1 << 3,

    Debug = 1 << 4,
    Todo = 1 << 5
}
