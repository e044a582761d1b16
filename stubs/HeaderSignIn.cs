// Stand-in for the host's sign-in: the request header X-User-Id names the signed-in user.
// No header, no user.
using System.Security.Claims;
using Microsoft.AspNetCore.Builder;

namespace Peltafen.Compliance.GddModule.Stubs
{
    public static class HeaderSignIn
    {
        public static void UseHeaderSignIn(this IApplicationBuilder app)
        {
            app.Use(async (context, next) =>
            {
                var userId = context.Request.Headers["X-User-Id"].ToString();
                if (userId != "")
                {
                    context.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.NameIdentifier, userId) }, "X-User-Id"));
                }
                await next();
            });
        }
    }
}
