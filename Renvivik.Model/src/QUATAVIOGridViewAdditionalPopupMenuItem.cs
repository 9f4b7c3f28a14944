/*
 * Describes one extra grid popup menu entry: text, name, image URL, link and a group-start flag.
 */
namespace Renvivik.Model
{
    public class QUATAVIOGridViewAdditionalPopupMenuItem
    {
        public string Text { get; set; }

        public string Name { get; set; }

        public string ImageURL { get; set; }

        public string NavigateURL { get; set; }

        public bool BeginGroup { get; set; }

    }
}
