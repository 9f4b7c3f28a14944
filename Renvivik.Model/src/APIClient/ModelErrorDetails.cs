/*
 * Reports one error by index, field name and message.
 */
using System;

namespace Renvivik.Model.APIClient
{
    public class ModelErrorDetails
    {
        public int Index { get; set; }

        public string FieldName { get; set; }

        public string ErrorMessage { get; set; }
    }
}
