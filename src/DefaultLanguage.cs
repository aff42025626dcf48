/*
 * Supplies the program's user-facing message texts as virtual read-only properties, each returning
 * a fixed English string. A subclass can override any of them to change the wording, and any it
 * leaves alone fall back to these defaults.
 */
namespace Imazer
{
    public class DefaultLanguage
    {
        public virtual string Msg_InterruptByUser { get { return "Conversion interrupted by user."; } }
        public virtual string Msg_NoImages { get { return "There are no images to convert."; } }
        /// <summary>
        /// The {0} placeholder must stay in any override; callers pass the file name
        /// through string.Format, and dropping it loses the name while adding other braces throws
        /// FormatException.
        /// </summary>
        public virtual string Msg_WrongSrcImageWidthOrHeight { get { return "Error while converting file \"{0}\".\nWidth and height of source image must be positive."; } }
        /// <summary>
        /// Like the source-image message above, this text carries a {0} placeholder, so the same
        /// format-string rules apply to overrides.
        /// </summary>
        public virtual string Msg_WrongDestImageWidthOrHeight { get { return "Error while converting file \"{0}\".\nWidth and height of destination image must be positive."; } }
        public virtual string Msg_ConvertionCompleted { get { return "Conversion completed successfully."; } }
        public virtual string Msg_ErrorWhileConvert { get { return "There is a conversion error.\nSee details in Error.log."; } }
        /// <summary>
        /// Also a {0} format string, and it ends as a yes-or-no question; an override should keep
        /// both the placeholder and the question form.
        /// </summary>
        public virtual string Msg_RewriteFile { get { return "File \"{0}\" already exists.\nDo you want to rewrite it?"; } }
        /// <summary>
        /// This text likewise ends in a yes-or-no question rather than a plain statement.
        /// </summary>
        public virtual string Msg_OutOfMemory { get { return "Image size is too large.\nConversion will take some time.\nWould you like to continue?"; } }
        public virtual string Msg_OutOfMemoryForExperimentalMethod { get { return "Imaze size is very large... Sorry...\nConversion can't be completed."; } }
        public virtual string Msg_NoFileOrDirectory { get { return "File or Directory is not exists."; } }
    }
}
