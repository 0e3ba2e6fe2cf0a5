/*
 * Control subclass offering a column layout (margins plus vertical spacing) and a row layout
 * (margins plus horizontal spacing).
 */
using System;
using Microsoft.Xna.Framework;

namespace OCD.Controls
{
    public class PanelControl : Control
    {
        public PanelControl()
        {
        }

        public void LayoutColumn(float xMargin, float yMargin, float ySpacing)
        {
            Layout(xMargin, yMargin, new Vector2(0, ySpacing), Vector2.UnitY);
        }

        public void LayoutRow(float xMargin, float yMargin, float xSpacing)
        {
            Layout(xMargin, yMargin, new Vector2(xSpacing, 0), Vector2.UnitX);
        }

        /// <summary>
        /// Places the children one after another along axis and sizes the panel to hold them.
        /// </summary>
        void Layout(float xMargin, float yMargin, Vector2 spacing, Vector2 axis)
        {
            Vector2 margin = new Vector2(xMargin, yMargin), next = margin, extent = Vector2.Zero;
            for (int i = 0; i < ChildCount; i++)
            {
                this[i].Position = next;
                extent = Vector2.Max(extent, next + this[i].Size);
                next += (this[i].Size + spacing) * axis;
            }
            Size = extent + margin;
        }
    }
}
