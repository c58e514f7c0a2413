/*
 * Internal value type holding four unsigned 32-bit integers named A to D.
 */
using UnityEngine;

internal struct SwrveABCDStruct
{
    public uint A;
    public uint B;

    public uint C;
    public uint D;
}
