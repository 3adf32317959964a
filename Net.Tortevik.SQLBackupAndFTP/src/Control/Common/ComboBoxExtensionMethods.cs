using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    /// <summary>
    /// Extension methods for WPF ComboBox.
    /// </summary>
    public static class ComboBoxExtensionMethods
    {
        /// <summary>
        /// Opens the drop-down so item containers are generated, measures them, sets the width,
        /// then closes it. Does nothing if the peer offers no ExpandCollapse pattern.
        /// </summary>
        public static void SetWidthFromItems(this ComboBox comboBox)
        {
            // Use an ExpandCollapseAutomationPeer to ask the combobox to show it's
            // drop-down list of items.
            ComboBoxAutomationPeer peer = new ComboBoxAutomationPeer(comboBox);
            object asObject = peer?.GetPattern(PatternInterface.ExpandCollapse);
            if (asObject is IExpandCollapseProvider asExpandCollapseProvider)
            {
                // Declared as null first so the delegate can refer to itself when it unsubscribes.
                EventHandler eventHandler = null;
                // One handler listens to both events because either the open or the container
                // generation may finish last. It acts only once both are true.
                eventHandler = delegate
                {
                    // Only run if the Popup has actually been opened and the item containers have been generated
                    if (comboBox.IsDropDownOpen && comboBox.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        // Items with no generated ComboBoxItem are skipped. If none is measured,
                        // the width is just the 19 margin.
                        double maxItemWidth = 0.0;

                        // Loop through all of the items in the list
                        foreach (object item in comboBox.Items)
                        {
                            // Get the item's ComboBoxItem wrapper
                            if (comboBox.ItemContainerGenerator.ContainerFromItem(item) is ComboBoxItem comboBoxItem)
                            {
                                // Measure the ComboBoxItem
                                comboBoxItem.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

                                // if this item is the widest we've seen record it's width in the maxItemWidth variable
                                if (comboBoxItem.DesiredSize.Width > maxItemWidth)
                                    maxItemWidth = comboBoxItem.DesiredSize.Width;
                            }
                        }

                        // set the combobox width equal to the width of the widest item according to
                        // our measurements above plus a right margin of 19
                        const double itemRightMargin = 19.0;
                        comboBox.Width =
                            itemRightMargin + maxItemWidth;

                        // remove these event listeners now that we don't need them anymore
                        comboBox.ItemContainerGenerator.StatusChanged -= eventHandler;
                        comboBox.DropDownOpened -= eventHandler;

                        // now collapse the dropdown again
                        asExpandCollapseProvider.Collapse();
                    }
                };

                // add event listeners
                comboBox.ItemContainerGenerator.StatusChanged += eventHandler;
                // Subscribed before Expand so that events raised during Expand are not missed.
                comboBox.DropDownOpened += eventHandler;

                // now show the dropdown, all of the above happens too fast to actually open the drop down
                asExpandCollapseProvider.Expand();
            }
        }
    }
}
