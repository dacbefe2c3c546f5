/*
 * Relative REST routes built at compile time from the shared "api" prefix, so Login, for example,
 * is "api/auth/login".
 */
namespace galtatix.Shared.Infrastructure.Rest
{
    public static class ApiRoutes
    {
        const string Base = "api";

        public static class Authorization
        {
            public const string Login = Base + "/auth/login";
            public const string Logout = Base + "/auth/sign-out";
            public const string RefreshToken = Base + "/auth/refresh-token";
            public const string ForgetPassword = Base + "/auth/forget-password";
            public const string RecoverPassword = Base + "/auth/recover-password";
            public const string ResetPassword = Base + "/auth/reset-pass";
        }

        public static class Gallery
        {
            public const string GetAll = Base + "/galleries";
            /// <summary>
            /// Private to Gallery but visible to the nested Candidate class; the literal
            /// {galleryId} placeholder stays in the string, so Match is
            /// "api/galleries/{galleryId}/candidates/matches" and callers have to substitute the
            /// id.
            /// </summary>
            const string Nesting = Base + "/galleries/{galleryId}";

            public static class Candidate
            {
                public const string Match = Nesting + "/candidates/matches";
            }
        }
    }
}
