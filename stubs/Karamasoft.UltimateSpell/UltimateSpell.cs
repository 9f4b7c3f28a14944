// Stand-in for Karamasoft UltimateSpell (outside code that can't be had): the spell-check control with the
// settings Renvivik.Manager.VisualManager gives it. It renders its spell button and checks nothing.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Karamasoft.WebControls.UltimateSpell
{
    public class UltimateSpell : WebControl
    {
        private readonly Button spellButton = new Button { Text = "Spell Check", UseSubmitBehavior = false };

        public Button SpellButton { get { return spellButton; } }

        /// <summary>Milliseconds to wait before checking.</summary>
        public int SpellWaitPeriod { get; set; }

        public string Dictionary { get; set; }

        public string CustomDictionary { get; set; }

        public bool ShowAddButton { get; set; }

        public bool ShowOptions { get; set; }

        protected override void CreateChildControls()
        {
            Controls.Add(spellButton);
        }
    }
}
