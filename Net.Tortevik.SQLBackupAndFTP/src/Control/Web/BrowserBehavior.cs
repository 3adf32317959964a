/*
 * Attached Html property that lets XAML bind an HTML string to a WebBrowser. Each change runs
 * OnHtmlChanged, which queues a NavigateToString call on the browser's dispatcher so the markup is
 * rendered as the page.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Web
{
  /// <summary>
  /// ViewModel to XAML WebBrowser binding hook.
  /// </summary>
  public static class BrowserBehavior
  {
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "StyleCop.SA1310")]
    public static readonly DependencyProperty HtmlProperty =
      DependencyProperty.RegisterAttached(
        "Html",
        typeof(string),
        typeof(BrowserBehavior),
        new FrameworkPropertyMetadata(OnHtmlChanged));

    [AttachedPropertyBrowsableForType(typeof(WebBrowser))]
    public static string GetHtml(WebBrowser d)
    {
      return (string)d.GetValue(HtmlProperty);
    }

    public static void SetHtml(WebBrowser d, string value)
    {
      d.SetValue(HtmlProperty, value);
    }

    static void OnHtmlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var wb = d as WebBrowser;
      // A null or non-string value renders an empty page, and attaching to anything but a
      // WebBrowser does nothing. Navigation is queued rather than run inside the property-change
      // callback.
      wb?.Dispatcher.BeginInvoke((System.Action)delegate { wb.NavigateToString(e.NewValue as string ?? string.Empty); });
    }
  }
}
