/*
 * Keeps a PasswordBox and a bound SecureString in step through an attached property. A new value
 * from the binding is written into Password by the change callback. The first real assignment
 * subscribes, through weak events, to PasswordChanged or LostFocus, chosen by the binding's
 * trigger, and to Unloaded. Edits in the box are turned back into a SecureString and pushed to the
 * source with UpdateSource. Unloading drops every subscription and waits for Loaded to rebuild
 * them from the current binding, so a box that leaves and re-enters the visual tree keeps syncing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Net.Tortevik.SqlBak.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Security
{
    /// <summary>
    /// Attached property that mirrors PasswordBox.Password into a bound SecureString, since
    /// Password itself is not a dependency property.
    /// </summary>
    public class PasswordBoxExtensions
    {
        /// <summary>
        /// Sentinel default that marks the first real assignment, which is when the event handlers
        /// get attached.
        /// </summary>
        private static readonly object UnsetPassword = new object();

        /// <summary>
        /// The property is typed object rather than SecureString so the private sentinel can be its
        /// default; the two-way and PropertyChanged defaults mean a plain binding writes back on
        /// each keystroke.
        /// </summary>
        public static readonly DependencyProperty SecurePasswordProperty =
            DependencyProperty.RegisterAttached("SecurePassword", typeof(object), typeof(PasswordBoxExtensions),
                new FrameworkPropertyMetadata
                {
                    PropertyChangedCallback = (s, e) =>
                    {
                        // On any element that is not a PasswordBox the value is only stored and no
                        // handlers are attached.
                        if (s is PasswordBox passwordBox)
                        {
                            // Handlers are hooked only on the change away from the sentinel, so
                            // each box is subscribed once; weak handlers keep the static class
                            // from holding boxes alive.
                            if (e.OldValue == UnsetPassword)
                            {
                                var binding = passwordBox.GetBindingExpression(SecurePasswordProperty)
                                    .ParentBinding;
                                // Write back only for bindings that can update the source: on
                                // every keystroke for PropertyChanged or Default trigger,
                                // otherwise on losing focus.
                                if (binding.Mode == BindingMode.TwoWay || binding.Mode == BindingMode.Default)
                                {
                                    // A binding trigger of Default resolves to this property's
                                    // metadata default, PropertyChanged, which is why the two are
                                    // grouped; LostFocus, Explicit or any other trigger falls to
                                    // the LostFocus subscription.
                                    if (binding.UpdateSourceTrigger == UpdateSourceTrigger.PropertyChanged ||
                                        binding.UpdateSourceTrigger == UpdateSourceTrigger.Default)
                                        WeakEventManager<PasswordBox, RoutedEventArgs>
                                            .AddHandler(passwordBox, nameof(PasswordBox.PasswordChanged),
                                                PasswordBox_OnPasswordChanged);
                                    else
                                        WeakEventManager<PasswordBox, RoutedEventArgs>
                                            .AddHandler(passwordBox, nameof(PasswordBox.LostFocus),
                                                PasswordBox_OnPasswordChanged);
                                }

                                // Unloaded is hooked for every binding mode, including one-way, so
                                // the unload and reload cycle runs even when no edits are pushed
                                // back.
                                WeakEventManager<PasswordBox, RoutedEventArgs>
                                    .AddHandler(passwordBox, nameof(PasswordBox.Unloaded), PasswordBox_Unloaded);
                            }

                            // Clearing the value detaches all handlers so a cleared binding no
                            // longer pushes edits.
                            if (e.NewValue == DependencyProperty.UnsetValue ||
                                e.NewValue == UnsetPassword)
                            {
                                WeakEventManager<PasswordBox, RoutedEventArgs>
                                    .RemoveHandler(passwordBox, nameof(PasswordBox.PasswordChanged),
                                        PasswordBox_OnPasswordChanged);
                                WeakEventManager<PasswordBox, RoutedEventArgs>
                                    .RemoveHandler(passwordBox, nameof(PasswordBox.LostFocus),
                                        PasswordBox_OnPasswordChanged);
                                WeakEventManager<PasswordBox, RoutedEventArgs>
                                    .RemoveHandler(passwordBox, nameof(PasswordBox.Unloaded), PasswordBox_Unloaded);
                            }

                            // Any value that is not a SecureString, the sentinel included, gives
                            // null here; an empty box reports "", which differs from null, so
                            // Password is still assigned.
                            var password = (e.NewValue as System.Security.SecureString)?.ToPlainString();
                            // Comparing first avoids resetting Password, which would move the
                            // caret and re-raise PasswordChanged in a loop.
                            if (passwordBox.Password != password)
                                passwordBox.Password = password;
                        }
                    },
                    DefaultValue = UnsetPassword,
                    BindsTwoWayByDefault = true,
                    DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                }
            );

        private const string SecurePasswordPropertyName = "SecurePassword";

        /// <summary>
        /// Serves both PasswordChanged and LostFocus, so with a LostFocus trigger the comparison
        /// and write-back run once, when focus leaves the box.
        /// </summary>
        private static void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            var def = passwordBox.Password;
            var old = GetSecurePassword(passwordBox)?.ToPlainString();
            // Writes only on a real difference, so the set made by the change callback does not
            // echo back to the source.
            if (def != old)
            {
                // Setting the property re-enters the change callback, which finds Password already
                // equal and leaves the box untouched.
                SetSecurePassword(passwordBox, def.ToSecureString());
                // Calling UpdateSource explicitly writes the source whatever the binding's trigger
                // is, which the LostFocus path relies on.
                passwordBox.GetBindingExpression(SecurePasswordProperty).UpdateSource();
            }
        }

        /// <summary>
        /// Removes all three subscriptions on unload; the Loaded handler added here is the only
        /// path that restores them.
        /// </summary>
        private static void PasswordBox_Unloaded(object sender, RoutedEventArgs e)
        {
            if (sender is PasswordBox passwordBox)
            {
                WeakEventManager<PasswordBox, RoutedEventArgs>
                    .RemoveHandler(passwordBox, nameof(PasswordBox.PasswordChanged), PasswordBox_OnPasswordChanged);
                WeakEventManager<PasswordBox, RoutedEventArgs>
                    .RemoveHandler(passwordBox, nameof(PasswordBox.LostFocus), PasswordBox_OnPasswordChanged);
                WeakEventManager<PasswordBox, RoutedEventArgs>
                    .RemoveHandler(passwordBox, nameof(PasswordBox.Unloaded), PasswordBox_Unloaded);
                WeakEventManager<PasswordBox, RoutedEventArgs>
                    .AddHandler(passwordBox, nameof(PasswordBox.Loaded), PasswordBox_Loaded);
            }
        }

        private static void PasswordBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is PasswordBox passwordBox)
            {
                // Loaded unsubscribes itself first so it runs once for each reload.
                WeakEventManager<PasswordBox, RoutedEventArgs>
                    .RemoveHandler(passwordBox, nameof(PasswordBox.Loaded), PasswordBox_Loaded);
                var binding = passwordBox.GetBindingExpression(SecurePasswordProperty)?.ParentBinding;
                // If the binding was removed while the box was unloaded, nothing is re-hooked, not
                // even Unloaded.
                if (binding == null)
                    return;
                // Applies the same mode and trigger rules as the change callback, so a reloaded
                // box behaves as it did before unloading.
                if (binding.Mode == BindingMode.TwoWay || binding.Mode == BindingMode.Default)
                {
                    if (binding.UpdateSourceTrigger == UpdateSourceTrigger.PropertyChanged ||
                        binding.UpdateSourceTrigger == UpdateSourceTrigger.Default)
                        WeakEventManager<PasswordBox, RoutedEventArgs>
                            .AddHandler(passwordBox, nameof(PasswordBox.PasswordChanged), PasswordBox_OnPasswordChanged);
                    else
                        WeakEventManager<PasswordBox, RoutedEventArgs>
                            .AddHandler(passwordBox, nameof(PasswordBox.LostFocus), PasswordBox_OnPasswordChanged);
                }

                WeakEventManager<PasswordBox, RoutedEventArgs>
                    .AddHandler(passwordBox, nameof(PasswordBox.Unloaded), PasswordBox_Unloaded);
            }
        }

        /// <summary>
        /// The change handler reads this to compare the stored value with the box's current text.
        /// </summary>
        public static System.Security.SecureString GetSecurePassword(DependencyObject obj)
        {
            return (System.Security.SecureString) obj.GetValue(SecurePasswordProperty);
        }

        /// <summary>
        /// Setting from code goes through the same change callback as a binding update, so Password
        /// is updated too.
        /// </summary>
        public static void SetSecurePassword(DependencyObject obj,
            System.Security.SecureString value)
        {
            obj.SetValue(SecurePasswordProperty, value);
        }
    }
}
