/*
 * Import failure raised by the plant import code, carrying the localized importError resource
 * text.
 */
using System;
using CRS290NET.Properties;

namespace CRS290NET.gui.controller
{
    public class ImportException:ApplicationException
    {
        public ImportException() : base(Resources.importError) { }
    }
}
