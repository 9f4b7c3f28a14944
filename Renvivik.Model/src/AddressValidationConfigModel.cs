/*
 * Holds address-validation settings as public fields, not properties.
 */
using System;
using Renvivik.Common;
using Renvivik.Interface;
using Renvivik.Utilities;
using System.Collections.Generic;

namespace Renvivik.Model
{
    public class AddressValidationConfigModel
    {
        public string DefaultCountryCode;

        public bool ConfirmationRequired;

        public bool Enabled;

        public int ResultLimit;

        public List<String> EnabledModules;
        public AddressValidationConfigModel()
        {
            // Starting with an empty list lets callers add module names at once. The other fields
            // stay false, 0 or null until assigned.
            EnabledModules = new List<string>();
        }
    }
}
