/*
 * Creates the parser type matching a format name, comparing case-insensitively against the same
 * names MrzFormat instances carry, so a detected format's name selects its MRZ_TD1, MRZ_TD2,
 * MRZ_TD3, MRZ_MRV_A or MRZ_MRV_B object.
 */
using PCLStorage;
using PrideFen.Core.Helpers.MrzReader.MrzTypes;

namespace PrideFen.Core.Helpers.MrzReader
{
    using System;

    public class MrzFormatFactory
    {
        public PrideFen.Core.Helpers.MrzReader.MrzTypes.Mrz GetFormat(String format)
        {
            if (format == null)
            {
                return null;
            }
            if (format.Equals("TD1", StringComparison.OrdinalIgnoreCase))
            {
                return new MRZ_TD1();
            }
            else if (format.Equals("TD2", StringComparison.OrdinalIgnoreCase))
            {
                return new MRZ_TD2();
            }
            else if (format.Equals("TD3", StringComparison.OrdinalIgnoreCase))
            {
                return new MRZ_TD3();
            }
            else if (format.Equals("MRV_A", StringComparison.OrdinalIgnoreCase))
            {
                return new MRZ_MRV_A();
            }
            else if (format.Equals("MRV_B", StringComparison.OrdinalIgnoreCase))
            {
                return new MRZ_MRV_B();
            }
            // Unknown names, like null input, yield null rather than an exception, so the caller
            // gets no parser to use.
            return null;
        }

    }
}
