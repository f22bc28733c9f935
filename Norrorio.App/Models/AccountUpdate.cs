using System;

namespace Norrorio.App.Models
{
    /// <summary>
    /// The fields the account tab edits and sends.
    /// </summary>
    public class AccountUpdate
    {
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string EMail { get; set; }
        public string Gender { get; set; }
        public DateTime Birthday { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public bool Newsletter { get; set; }
    }

    /// <summary>
    /// Update result. Each Error field carries the error key for one field of the tab.
    /// </summary>
    public class AccountUpdateMessage
    {
        public bool Success { get; set; }

        public string ErrorFirstname { get; set; }
        public string ErrorLastname { get; set; }
        public string ErrorEMail { get; set; }
        public string ErrorBirthday { get; set; }
        public string ErrorZip { get; set; }
    }
}
