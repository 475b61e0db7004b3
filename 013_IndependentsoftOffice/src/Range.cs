/*
 * Holds an integer start and end pair, set through the constructor or the properties.
 */
using System;
using System.Runtime;

class Range
{
    internal Range()
    {

    }

    internal Range(int start, int end)
    {
        this.start = start;
        this.end = end;
    }

    internal int start
    {
        get;
        set;
    }

    internal int end
    {
        get;
        set;
    }
}
