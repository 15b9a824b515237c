/*
 * Orders devices by ascending Position, comparing the short values numerically.
 */
using System;
using System.Collections.Generic;

namespace CRS290NET
{
    public class DevicePositionComparer : IComparer<Device>
    {
        public int Compare(Device x, Device y)
        {
            int c = x.Position.CompareTo(y.Position);
            return c;
        }
    }
}
