/*
 * Draws each list item itself. It paints the background, then the item's icon from ImageList if
 * the item implements IIconItem with an index in range, then the item's text, then the focus
 * rectangle. The text starts after the icon, shifted right by the image width plus 2 pixels; with
 * no usable icon it starts at the left edge. ListBoxItemWithIcon is the item type that supplies
 * both an icon index and a text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace XenAdmin.Controls
{
    /// <summary>
    /// An owner-drawn list box showing each item's icon from ImageList before its text.
    /// </summary>
    public class ListBoxWithIcons : ListBox
    {
        private ImageList imageList;

        public ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // When Index is out of range, only the background and the focus rectangle are drawn.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object item = Items[e.Index];
                int x = e.Bounds.Left;
                IIconItem iconItem = item as IIconItem;
                if (iconItem != null && imageList != null && iconItem.ImageIndex >= 0 && iconItem.ImageIndex < imageList.Images.Count)
                {
                    e.Graphics.DrawImage(imageList.Images[iconItem.ImageIndex], x, e.Bounds.Top);
                    // For example, with 16-pixel-wide images the text starts 18 pixels right of
                    // the item's left edge.
                    x += imageList.ImageSize.Width + 2;
                }
                TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Point(x, e.Bounds.Top), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Private, so in this code only ListBoxItemWithIcon items get icons.
        /// </summary>
        private interface IIconItem
        {
            int ImageIndex { get; }
        }

        /// <summary>
        /// A list item wrapping a tag; its text is the value of the property path displayMember
        /// (e.g. "Server.name_label") read on the tag.
        /// </summary>
        public class ListBoxItemWithIcon<T> : IIconItem
        {
            private readonly T tag;
            private readonly int imageIndex;
            private readonly string displayMember;

            public ListBoxItemWithIcon(T tag, int imageIndex, string displayMember)
            {
                this.tag = tag;
                this.imageIndex = imageIndex;
                this.displayMember = displayMember;
            }

            public T Tag
            {
                get { return tag; }
            }

            public int ImageIndex
            {
                get { return imageIndex; }
            }

            /// <summary>
            /// Walks the dotted path one property at a time. For "Server.name_label", it reads
            /// tag.Server and then that value's name_label. A null reached along the way gives "".
            /// Each name must be a public property of the value reached so far.
            /// </summary>
            public override string ToString()
            {
                object value = tag;
                foreach (string name in displayMember.Split('.'))
                {
                    if (value == null)
                        break;
                    value = value.GetType().GetProperty(name).GetValue(value, null);
                }
                return value == null ? "" : value.ToString();
            }
        }
    }
}
