using System.Collections.Generic;
using System.Linq;

public partial class AchievementsScreenController
{
    private partial class CategoryTabCache
    {
        // The list of all achievements: one achievement a row.
        public IEnumerable<IEnumerable<string>> GetRows()
        {
            return GetAll().Select(a => (IEnumerable<string>) new[] { a.Uid });
        }
    }
}
