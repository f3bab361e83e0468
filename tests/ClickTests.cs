using System;
using System.IO;
using Xunit;

namespace RabbitHole.Tests
{
    public class ClickTests
    {
        private static string Read(string name)
        {
            using (var reader = new StreamReader(typeof(ResourceKeyBuilder).Assembly.GetManifestResourceStream("RabbitHole.Resources." + name)))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void ClickResourcesAreReadAsTheHandlerReadsThem()
        {
            string key = new ResourceKeyBuilder().BuildKey();
            Assert.Equal(40, key.Length);
            Assert.All(key, c => Assert.True(c < 256));

            foreach (string list in new[] { "a.txt", "aaa.txt" })
            {
                Assert.All(Read(list).Split(','), value => Convert.ToDouble(value));
            }
            Assert.NotEmpty(Convert.FromBase64String(Read("aa.txt")));
        }
    }
}
