// Stand-in for WMI (System.Management) where the machine has none: Mono's own
// ManagementObjectSearcher.Get() throws NotImplementedException. It answers a query
// "SELECT props FROM class WHERE Prop='Value' OR ..." from the tab-separated table
// <class>.tsv (first line: property names) in the folder named by WMI_DATA.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : ComponentModel.Component
    {
        private readonly string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            Match parsed = Regex.Match(query, @"^\s*SELECT\s+(.+?)\s+FROM\s+(\w+)(?:\s+WHERE\s+(.+?))?\s*$",
                                       RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!parsed.Success) throw new ArgumentException("Invalid query: " + query);
            string folder = Environment.GetEnvironmentVariable("WMI_DATA");
            if (string.IsNullOrEmpty(folder)) throw new InvalidOperationException("WMI_DATA is not set.");

            string[] lines = File.ReadAllLines(Path.Combine(folder, parsed.Groups[2].Value + ".tsv"));
            List<string> header = lines[0].Split('\t').ToList();
            // A property list of * fails here at IndexOf, and WHERE takes only Prop='Value' terms
            // joined by OR, where real WQL allows SELECT * as well as AND, LIKE and other
            // operators.
            string[] selected = parsed.Groups[1].Value.Split(',').Select(p => p.Trim()).ToArray();
            var terms = new List<KeyValuePair<int, string>>();
            if (parsed.Groups[3].Success)
            {
                foreach (string term in Regex.Split(parsed.Groups[3].Value, @"\s+OR\s+", RegexOptions.IgnoreCase))
                {
                    Match condition = Regex.Match(term, @"^\s*(\w+)\s*=\s*'([^']*)'\s*$");
                    if (!condition.Success) throw new ArgumentException("Invalid query: " + query);
                    terms.Add(new KeyValuePair<int, string>(IndexOf(header, condition.Groups[1].Value), condition.Groups[2].Value));
                }
            }

            var results = new List<ManagementObject>();
            foreach (string line in lines.Skip(1).Where(l => l.Length > 0))
            {
                string[] cells = line.Split('\t');
                if (terms.Count > 0 && !terms.Any(t => string.Equals(cells[t.Key], t.Value, StringComparison.OrdinalIgnoreCase))) continue;

                var properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (string property in selected)
                {
                    string cell = cells[IndexOf(header, property)];
                    properties[property] = cell.Length == 0 ? null : cell;
                }
                results.Add(new ManagementObject(properties));
            }
            return new ManagementObjectCollection(results);
        }

        private static int IndexOf(List<string> header, string property)
        {
            int index = header.FindIndex(h => string.Equals(h, property, StringComparison.OrdinalIgnoreCase));
            if (index < 0) throw new ArgumentException("Not found: " + property);
            return index;
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        /// <summary>
        /// Does nothing here, unlike the real collection, which releases the WMI objects it holds.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementObject : ComponentModel.Component
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            // A property that was not selected throws KeyNotFoundException here, where the real
            // indexer throws ManagementException.
            get { return properties[propertyName]; }
        }
    }
}
