/*
 * Holds one node of a menu tree keyed by a string ID, with a display name, an icon key and brush,
 * and its child nodes.
 */
namespace COM.Model
{
    using System.Collections.Generic;
    using System.Windows.Media;

    public class MenuInfoStrID
    {
        public MenuInfoStrID()
        {
            // Starts with an empty list so children can be added without a null check.
            this.Children = new List<MenuInfoStrID>();
        }

        public List<MenuInfoStrID> Children { get; set; }

        public string ID { get; set; }

        public string Name { get; set; }

        public string IconResourceKey { get; set; }

        public ImageBrush IconResourceImage { get; set; }

        public int parentIndex { get; set; }
    }

}
