/*
 * Attribute, allowed once per class, that stores an image name given at construction and returns
 * it unchanged through ImageName.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Internal {
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class SubstituteImageNameAttribute : Attribute {
        readonly string imageName;
        public SubstituteImageNameAttribute(string imageName) {
            this.imageName = imageName;
        }
        public string ImageName { get { return imageName; } }
    }
}
