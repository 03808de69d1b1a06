/*
 * Signals that sign-in needs user interaction through a link that could not be opened.
 */
using System;

namespace WELTERIA.Client
{
    public class RequireUserAuthChallengeException : Exception
    {
        public RequireUserAuthChallengeException() : base("Require user authentication challenge")
        {
        }
    }
}
