/*
 * A check box whose template must supply a Hyperlink and a Run, found by name in OnApplyTemplate.
 * Clicking the hyperlink toggles IsChecked, but only while ChangeOnLinkClick is true, which is its
 * default. CheckedText and UncheckedText are registered as plain string properties with no default
 * value or change callback, and this class never reads them itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    [TemplatePart(Name = LinkCheckBoxHyperlinkTemplateName, Type = typeof(Hyperlink))]
    [TemplatePart(Name = TextBlockRunTemplateName, Type = typeof(Run))]
    public class LinkCheckBox : CheckBox
    {
        #region Fields

        public static readonly DependencyProperty CheckedTextProperty = DependencyProperty.Register("CheckedText",
                                                                                                    typeof (string),
                                                                                                    typeof (LinkCheckBox));

        public static readonly DependencyProperty UncheckedTextProperty = DependencyProperty.Register("UncheckedText",
                                                                                                      typeof (string),
                                                                                                      typeof (LinkCheckBox));

        /// <summary>
        /// Defaults to true, so link clicks toggle the box unless a user of the control sets it to
        /// false.
        /// </summary>
        public static readonly DependencyProperty ChangeOnLinkClickProperty =
            DependencyProperty.Register("ChangeOnLinkClick", typeof (bool), typeof (LinkCheckBox), new PropertyMetadata(true));

        #endregion

        #region Static constructor

        static LinkCheckBox()
        {
            // Points the default style key at this type, so WPF looks up a style keyed to
            // LinkCheckBox and does not reuse the CheckBox style. Only a template from such a
            // style can provide the two named parts required below.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LinkCheckBox), new FrameworkPropertyMetadata(typeof(LinkCheckBox)));
        }
        #endregion

        #region Properties

        public string CheckedText
        {
            get { return (string) GetValue(CheckedTextProperty); }
            set { SetValue(CheckedTextProperty, value); }
        }

        public string UncheckedText
        {
            get { return (string) GetValue(UncheckedTextProperty); }
            set { SetValue(UncheckedTextProperty, value); }
        }

        public bool ChangeOnLinkClick
        {
            get { return (bool) GetValue(ChangeOnLinkClickProperty); }
            set { SetValue(ChangeOnLinkClickProperty, value); }
        }

        #endregion

        #region Detail of corresponding template

        const string LinkCheckBoxHyperlinkTemplateName = "LinkCheckBoxHyperlink";
        Hyperlink _linkCheckBoxHyperlink;

        const string TextBlockRunTemplateName = "TextBlockRun";
        Run _textBlockRun;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Both parts are required. A part that is missing, or of the wrong type so that the
            // as-cast gives null, throws InvalidOperationException naming the part and its
            // expected type.
            _linkCheckBoxHyperlink = GetTemplateChild(LinkCheckBoxHyperlinkTemplateName) as Hyperlink;
            if (_linkCheckBoxHyperlink == null)
            {
                throw new InvalidOperationException(string.Format("{0} {1} template part not found",
                                                                  LinkCheckBoxHyperlinkTemplateName, typeof (Hyperlink)));
            }

            _textBlockRun = GetTemplateChild(TextBlockRunTemplateName) as Run;
            if (_textBlockRun == null)
            {
                throw new InvalidOperationException(string.Format("{0} {1} template part not found",
                                                                  TextBlockRunTemplateName, typeof(Run)));
            }

            // The click handler is attached only after both parts are found, so a template that
            // throws above never gets wired up.
            _linkCheckBoxHyperlink.Click += LinkCheckBoxHyperlinkOnClick;
        }
        private void LinkCheckBoxHyperlinkOnClick(object sender, RoutedEventArgs routedEventArgs)
        {
            // A null (indeterminate) state counts as unchecked, so null becomes true and true
            // becomes false. This toggle never produces null.
            if (ChangeOnLinkClick)
                IsChecked = !(IsChecked ?? false);
        }
        #endregion
    }
}
