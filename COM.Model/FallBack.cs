/*
 * A plain pair of plugin and panel identifiers, with no behaviour.
 */
namespace COM.Model
{
    public class FallBack
    {
        public int PluginId { get; set; }
        public int PanelId { get; set; }
    }
}
