/*
 * Plain data shapes for a lookup column: its name, default, type and length, plus a list of
 * allowed values, each wrapped as a single string.
 */
using System.Collections.Generic;

namespace Renvivik.Model.Lookup {
    public class LookupColumnModel {
        public string Name { get; set; }
        public string Default { get; set; }
        public string Type { get; set; }
        public double Length { get; set; }
        public List<PossibleValueModel> PossibleValues { get; set; }
    }

    public class PossibleValueModel {
        public string Value { get; set; }
    }

}
