using System.IO;
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Core
{
    // The program's database is made from ManageOne.sql on first use; tests of 001's core start from a fresh one.
    public class FreshDatabaseFixture
    {
        public FreshDatabaseFixture()
        {
            File.Delete(FileHelper.CurrentProcessDirectory + "ManageOne.db");
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<FreshDatabaseFixture>
    {
    }
}
