using System.Linq;
using System.Reflection;
using Intel.Zenvovia.MediaShare.Client.Lang;
using Xunit;

namespace JalleVio.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EveryTextOfMainAndViewResourcesResolves()
        {
            foreach (var resources in new[] { typeof(MainResources), typeof(ViewResources) })
            {
                var texts = resources.GetProperties(BindingFlags.Public | BindingFlags.Static)
                    .Where(p => p.PropertyType == typeof(string)).ToList();

                Assert.NotEmpty(texts);
                foreach (var text in texts)
                {
                    Assert.False(string.IsNullOrEmpty((string)text.GetValue(null)), resources.Name + "." + text.Name);
                }
            }
        }
    }
}
