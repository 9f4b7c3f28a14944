/*
 * A bare Description and Code pair, with no id and no derived members.
 */
namespace Renvivik.Model.Medical
{
    public class ActionTakenUnmapped
    {
        public string Description { get; set; }
        public string Code { get; set; }
    }
}
