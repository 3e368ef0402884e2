/*
 * Checks the admin login: a wrong password stays on the login page, and the seeded administrator
 * reaches the admin home.
 */
using System.Collections.Generic;
using Xunit;

namespace CyvoRio.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void AdminLoginRefusesAWrongPasswordAndLetsTheSeededAdminIn()
        {
            var site = new Site();
            site.Get("/Admin/Login.aspx");
            // A refused login shows the login page again instead of redirecting.
            site.Post(new Dictionary<string, string> { { "UserNametb", "admin" }, { "Passwordtb", "wrong" }, { "Loginbtn", "Login" } });
            Assert.EndsWith("/Admin/Login.aspx", site.Location.AbsolutePath);

            site.AdminLogin();
            Assert.EndsWith("/Admin/Default.aspx", site.Location.AbsolutePath);
            Assert.Contains("Home", site.Html);
        }
    }
}
