/*
 * Holds settings for output formatting and device actions as independent settable flags plus a few
 * numeric sizes. IsDefault is computed on every read from the style, case, alignment, size and
 * small flags only, so the remaining flags and numbers never change it.
 */
namespace LormeVan.DeviceManager
{
    public class VisualEffect
    {
        /// <summary>
        /// Returns false as soon as any of eleven flags is true. For example, an instance with only
        /// IsCut set still reads true here.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                if (IsBold || IsItalic || IsUnderline)
                {
                    return false;
                }

                if (IsUpperCase || IsLowerCase)
                {
                    return false;
                }

                if (IsCenter || IsLeft || IsRight)
                {
                    return false;
                }

                if (IsTwoHeight || IsTwoWidth)
                {
                    return false;
                }

                if (IsSmall)
                {
                    return false;
                }
                return true;
            }
        }


        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public bool IsUnderline { get; set; }

        public bool IsCenter { get; set; }
        public bool IsLeft { get; set; }

        public bool IsRight { get; set; }
        public bool IsUpperCase { get; set; }
        public bool IsLowerCase { get; set; }
        public bool IsSmall { get; set; }
        public bool IsTwoHeight { get; set; }
        public bool IsTwoWidth { get; set; }
        /// <summary>
        /// The cut, feed, beep and drawer flags are not checked by IsDefault.
        /// </summary>
        public bool IsCut { get; set; }
        public bool IsCutFeed { get; set; }
        public bool IsCutPartial { get; set; }
        public bool IsCutFeedPartial { get; set; }
        public bool IsBeep { get; set; }
        public bool IsOpenDrawer { get; set; }
        /// <summary>
        /// FontSize starts at 0 and has no range check. IsDefault ignores it.
        /// </summary>
        public float FontSize { get; set; }

        public bool IsModifiers { get; set; }
        public bool IsQR { get; set; }
        /// <summary>
        /// QrSize and Pdf417Width start at 0 and are not validated.
        /// </summary>
        public int QrSize { get; set; }
        public bool IsPDF417 { get; set; }
        public int Pdf417Width { get; set; }
        public bool IsEAN8 { get; set; }
        public bool IsEAN { get; set; }
        public bool IsCode128 { get; set; }
        public bool IsImage { get; set; }
        public bool IsStringSymbol { get; set; }
        public bool IsPayTypeSum { get; set; }
        public bool IsDocPayTypeSum { get; set; }
    }
}
