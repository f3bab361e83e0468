using System.Linq;
using System.Reflection;
using System.IO;

namespace RabbitHole
{
    class ResourceKeyBuilder
    {
        /// <summary>
        /// Builds a 40-character key by taking 4 characters from each of resources 1.txt to 10.txt,
        /// in that order.
        /// </summary>
        public string BuildKey()
        {
            string key = "";
            var assembly = Assembly.GetExecutingAssembly();
            foreach (int i in Enumerable.Range(1, 10))
            {
                var resourceName = "RabbitHole.Resources." + i + ".txt";
                string content;
                using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
                {
                    content = reader.ReadToEnd();
                }
                // Integer division gives the start offset, e.g. i=1 gives 35/9=3 and i=10 gives
                // 350/9=38; each resource needs at least j+4 characters or Substring throws.
                int j = (i * 5 * 7) / 9;
                key += content.Substring(j, 4);
            }

            return key;
        }

    }
}
