/*
 * Holds the texts the plug-in's forms show. Each is an English default that a setter can replace.
 * The class derives from BaseConfig<CT> with itself as the type argument, so the base works with
 * this exact type.
 */
using Sunny.UI;

namespace Obsalin
{
    /// <summary>The texts the forms show.</summary>
    public class CT : BaseConfig<CT>
    {
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string GetList { get; set; } = "Listing page";
        public string GetDetail { get; set; } = "Reading listing";
        public string NextPage { get; set; } = "Next page";
        public string DuplicateData { get; set; } = "already in the results";
        /// <summary>
        /// {0} is a composite-format slot: string.Format(Completed, "Start") gives "Start has
        /// completed."
        /// </summary>
        public string Completed { get; set; } = "{0} has completed.";
        /// <summary>
        /// {0} takes the seconds left, so 5 gives "Waiting 5 s".
        /// </summary>
        public string Waiting { get; set; } = "Waiting {0} s";
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only leads with a phone";
        public string Interval { get; set; } = "Intervals";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked urls, one a line (* matches any text)";
        public string ResetDefault { get; set; } = "Reset to default";
        public string PhoneInitial { get; set; } = "phones beginning so are left out";
    }
}
