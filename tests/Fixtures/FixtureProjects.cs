using System;
using System.IO;

namespace Tests.Fixtures
{
    /// <summary>
    /// Lays the fixture projects of tests/Fixtures/Program ("Newer Deck", "Older Deck" and the
    /// solution entry "Lost Deck" whose folder is missing) into the program's projects folder,
    /// &lt;Personal&gt;/selriRel Projects, and returns that folder.
    /// </summary>
    public static class FixtureProjects
    {
        public static string Copy()
        {
            string fixtures = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Fixtures", "Program");
            string projects = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "selriRel Projects");
            if (Directory.Exists(projects)) Directory.Delete(projects, true);
            foreach (string file in Directory.GetFiles(fixtures, "*", SearchOption.AllDirectories))
            {
                string target = projects + file.Substring(fixtures.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            File.WriteAllText(Path.Combine(projects, "solution.xml"), File.ReadAllText(Path.Combine(projects, "solution.xml")).Replace("{projects}", projects));
            return projects;
        }
    }
}
