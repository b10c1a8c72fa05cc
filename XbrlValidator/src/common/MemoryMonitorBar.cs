using java.awt;
using javax.swing;

namespace com.brarozo.xbrl.validator.common
{
    public class MemoryMonitorBar : JPanel
    {
        private JLabel label;

        public MemoryMonitorBar()
        {
            setLayout(new FlowLayout(FlowLayout.CENTER, 5, 0));
            label = new JLabel();
            add(label);
            // The updater gets this panel but is not kept in a field; the label text changes only
            // when paintComponent runs.
            new MemoryMonitorUpdater(this);
        }

        protected override void paintComponent(Graphics g)
        {
            base.paintComponent(g);

            // Gets the current size of the entire memory and the values
            // Needed to compute the bars fill amount and the label values.
            // Divided by 1048576 for megabytes
            long free = java.lang.Runtime.getRuntime().freeMemory();
            long total = java.lang.Runtime.getRuntime().totalMemory();
            long max = java.lang.Runtime.getRuntime().maxMemory();
            // Used memory counts only heap the JVM has already reserved. If the JVM has no limit,
            // maxMemory returns Long.MAX_VALUE.
            long used = total - free;
            label.setText((used / 1048576L) + " of " + (max / 1048576L) + " MB used");

            // Compute the size of the filled part of the bar
            Insets insets = getInsets();
            int width = getWidth() - insets.left - insets.right;
            int height = getHeight() - insets.top - insets.bottom;
            // The multiply happens in long before dividing, so no precision is lost. For example,
            // width 200, used 192 MB and max 512 MB give a fill of 75 pixels.
            int filled = insets.left + (int)(width * used / max);
            int allocated = insets.left + (int)(width * total / max);
            int remaining = insets.left + width;
            int top = insets.top;
            int bottom = insets.top + height;

            // And have a gradient fill from white to bright blue.
            Graphics2D g2 = (Graphics2D)g;
            // The previous paint is restored after the gradient so the later setColor fills are
            // not drawn with the gradient.
            Paint oldPaint = g2.getPaint();
            g2.setPaint(new GradientPaint(0, 0, Color.white, 0, height, new Color(0x0072b6)));
            g2.fillRect(insets.left, top, filled, bottom);
            g2.setPaint(oldPaint);

            // Then a gray filled portion to the amount allocated.
            g2.setColor(new Color(0x999999));
            g2.fillRect(filled, top, allocated, bottom);
            // Finally set the color to the background color and fill the
            // remaining amount.
            g2.setColor(getBackground());
            g2.fillRect(allocated, top, remaining, bottom);
        }
    }
}
