/*
 * Maps each token key to the bracketed, upper-case placeholder text it stands for. The constructor
 * adds all eleven pairs, so every new instance starts with the same map.
 */
using System.Collections.Generic;
using Renvivik.Common;
using Renvivik.Common.PelnoVio;
using Renvivik.Extensions;

namespace Renvivik.Model
{
    public class CommentBankTokenRecords : Dictionary<string, string>
    {
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so adding a duplicate here
        /// breaks construction of every instance.
        /// </summary>
        public CommentBankTokenRecords()
        {
            Add("HisHerTheir", "[HIS/HER/THEIR]");
            Add("HimHerThem", "[HIM/HER/THEM]");
            Add("HeSheThey", "[HE/SHE/THEY]");
            Add("HimeselfHerselfThemself", "[HIMSELF/HERSELF/THEMSELF]");
            Add("BoyGirlPerson", "[BOY/GIRL/PERSON]");
            Add("MaleFemaleOther", "[MALE/FEMALE/OTHER]");
            Add("ManWomanPerson", "[MAN/WOMAN/PERSON]");
            Add("Preferred", "[PREFERRED]");
            Add("PreferredFormal", "[PREFERREDFORMAL]");
            Add("Given1", "[GIVEN1]");
            Add("Surname", "[SURNAME]");
        }
    }
}
