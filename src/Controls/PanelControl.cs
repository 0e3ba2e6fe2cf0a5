/*
 * Control subclass offering a column layout (margins plus vertical spacing) and a row layout
 * (margins plus horizontal spacing).
 */
namespace OCD.Controls
{
    public class PanelControl : Control
    {
        public PanelControl()
        {
        }

        public void LayoutColumn(float xMargin, float yMargin, float ySpacing)
        {
        }

        public void LayoutRow(float xMargin, float yMargin, float xSpacing)
        {
        }
    }
}
