/*
 * Byte-sized tags for kinds of session data value, spaced by ten.
 */
using System;

public enum SessionDataType : byte
{
    Session = 10,
    String = 20,
    Bool = 30,
    Int = 40,
    Float = 50
}
