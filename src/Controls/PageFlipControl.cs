/*
 * Panel of pages that keeps a current index given at construction. It overrides child add and
 * remove, per-frame update, input and drawing, and holds a PageFlipTracker in one static field.
 */
using Microsoft.Xna.Framework;
using UIKit;

namespace OCD.Controls
{
    class PageFlipControl : PanelControl
    {
        /// <summary>
        /// Static, so every PageFlipControl shares this one tracker; it starts null.
        /// </summary>
        public static PageFlipTracker tracker = null;

		int iCurrent;
        public PageFlipControl(int iCurrent)
        {
        }

        protected override void OnChildAdded(int index, Control child)
        {
        }

        protected override void OnChildRemoved(int index, Control child)
        {
        }

        public override void Update(GameTime gametime)
        {
        }

        public override void HandleInput(InputState input)
        {
        }

        public override void Draw(DrawContext context)
        {
        }
    }
}
