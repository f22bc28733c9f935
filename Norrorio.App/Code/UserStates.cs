/*
 * Static lists of integer user state codes, grouped as not verified and short registration.
 */
using System.Collections.Generic;

namespace Norrorio.App.Code
{
    public  class UserStates
    {

        public UserStates() {}

        public static List<int> NotVerified = new List<int>() { 100, 141 };

        public static List<int> ShortReg = new List<int>() { 126, 127, 128 };
    }
}
