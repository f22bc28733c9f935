/*
 * Plain data holder for display; AccountUpdate carries the same editable fields except CountryID
 * and MembershipCancelled.
 */
using System;

namespace Norrorio.App.Models
{
    /// <summary>
    /// The member's account data as the account tab shows it.
    /// </summary>
    public class AccountInfo
    {
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string EMail { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// DateTime is a value type, so a birthday never set reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime Birthday { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public int CountryID { get; set; }
        public bool Newsletter { get; set; }
        public bool MembershipCancelled { get; set; }
    }
}
