/*
 * Holds four unsigned 32-bit values named A, B, C and D.
 */
using System;
struct ABCDStruct
{
    public UInt32 A;
    public UInt32 B;
    public UInt32 C;
    public UInt32 D;
}
