/*
 * Tracks one key issued to a community member: its code, number and comment, with optional issued
 * and returned dates.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityKey
    {
        public int ID { get; set; }

        public string KeyCode { get; set; }

        public DateTime? IssuedDate { get; set; }

        public string KeyNumber { get; set; }

        public string Comment { get; set; }

        public DateTime? ReturnedDate { get; set; }

    }
}
