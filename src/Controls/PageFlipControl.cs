/*
 * Panel of pages that keeps a current index given at construction. It overrides child add and
 * remove, per-frame update, input and drawing, and holds a PageFlipTracker in one static field.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using UIKit;

namespace OCD.Controls
{
    class PageFlipControl : PanelControl
    {
        public static PageFlipTracker tracker = null;

		int iCurrent;
        public PageFlipControl(int iCurrent)
        {
            this.iCurrent = iCurrent;
            tracker = new PageFlipTracker { CurrentPage = iCurrent };
        }

        /// <summary>
        /// Pages sit side by side, each as wide as the page added; the row opens on iCurrent.
        /// </summary>
        protected override void OnChildAdded(int index, Control child)
        {
            child.Position = new Vector2(index * child.Size.X, 0);
            tracker.PageWidth = child.Size.X;
            tracker.PageCount = ChildCount;
            tracker.Offset = iCurrent * tracker.PageWidth;
        }

        protected override void OnChildRemoved(int index, Control child)
        {
            tracker.PageCount = ChildCount;
        }

        public override void Update(GameTime gametime)
        {
            tracker.Update((float)gametime.ElapsedGameTime.TotalSeconds);
            base.Update(gametime);
        }

        /// <summary>
        /// A press counts only inside this control's area (Position and Size, on the screen).
        /// </summary>
        public override void HandleInput(InputState input)
        {
            Rectangle area = new Rectangle((int)Position.X, (int)Position.Y, (int)Size.X, (int)Size.Y);
            foreach (TouchLocation touch in input.TouchState)
                if (touch.State != TouchLocationState.Pressed || area.Contains(touch.Position))
                    tracker.HandleTouch(touch.State, touch.Position.X);
        }

        public override void Draw(DrawContext context)
        {
            context.DrawOffset.X -= tracker.Offset;
            base.Draw(context);
            context.DrawOffset.X += tracker.Offset;
        }
    }
}
