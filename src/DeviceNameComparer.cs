/*
 * Orders devices alphabetically by Name, using the culture-sensitive string.CompareTo.
 */
using System;
using System.Collections.Generic;

namespace CRS290NET
{
    public class DeviceNameComparer : IComparer<Device>
    {
        public int Compare(Device x, Device y)
        {
            int c = x.Name.CompareTo(y.Name);
            return c;
        }
    }
}
