// Stand-in for the host application's Melvinix and MelvinixDataLib libraries, which don't come
// with this library: the logged-in user's name and the branch code that clsAskBen sends.
using System;
using System.Configuration;

namespace Melvinix
{
    public static class Users
    {
        /// <summary>The name of the user logged in to the operating system.</summary>
        public static string GetPubClassUserName()
        {
            return Environment.UserName;
        }
    }
}

namespace MelvinixDataLib
{
    public static class Parameters
    {
        /// <summary>The branch code from the hosting program's appSettings.</summary>
        public static string GetBranchCode()
        {
            return ConfigurationManager.AppSettings["Parameters.BranchCode"];
        }
    }
}
