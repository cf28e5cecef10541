/*
 * Tests check profile lookups from the seeded ODBC profile database, a comparator that sorts
 * section names by the value of their numbers, and the DatabaseReader wrapper. ProfileManager
 * supplies classes, standards per class and sections per standard as ProfilePair values.
 * DatabaseReader is checked on parameterised insert and select against a throwaway copy of the
 * database file, and on failing quietly, with false or 0 rather than exceptions, when the file is
 * missing, the SQL is bad or the connection is closed.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using IxsaTia;
using Xunit;

// These read the profile database that stubs/odbc/setup.sh loads from 005_IxsaTia/Data/AstorProfiles2020.sql.
public class IxsaTiaProfileManagerTests
{
    [Fact]
    public void GetClassesTakesEnglishInternationalElseDescription()
    {
        List<ProfilePair> classes = ProfileManager.GetClasses();
        Assert.Contains(new ProfilePair("IBeam", "I-beams"), classes);
        Assert.Contains(new ProfilePair("Channel", "Channels"), classes);
        // The count of 3 pins the seed data, which holds one more class than the two named here.
        Assert.Equal(3, classes.Count);
    }

    [Fact]
    public void GetStandardsOfAClassTakesEnglishInternationalElseRunName()
    {
        // The order of the returned standards is not asserted, so both sides are compared sorted
        // by Name.
        Assert.Equal(new[] { new ProfilePair("HEA", "HE A"), new ProfilePair("IPE", "IPE") },
            ProfileManager.GetStandards("IBeam").OrderBy(p => p.Name));
        Assert.Equal(new[] { new ProfilePair("UPN", "UPN channels") }, ProfileManager.GetStandards("Channel"));
    }

    [Fact]
    public void GetSectionsOfAStandardOrOfAnUnknownOne()
    {
        List<ProfilePair> sections = ProfileManager.GetSections("HEA");
        Assert.Equal(new[] { new ProfilePair("HEA 100", "HE 100 A"), new ProfilePair("HEA 120", "HE 120 A") }, sections.OrderBy(p => p.Name));
        // An unknown standard yields an empty list rather than an exception.
        Assert.Empty(ProfileManager.GetSections("NoSuchStandard"));
        // ProfileManager keeps a static reader, and it is left closed after the lookup.
        Assert.True(ProfileManager.odbcReader.IsClosed);
    }
}

public class IxsaTiaSortAndReaderTests
{
    [Fact]
    public void AlphanumComparatorPutsNumbersInNaturalOrder()
    {
        List<ProfilePair> names = new[] { "IPE 200", "L 100x10", "IPE 80", "HEA 100", "L 50x5", "IPE 100" }
            .Select(n => new ProfilePair(n, "")).ToList();
        // Runs of digits compare by numeric value, so IPE 80 sorts before IPE 100, and L 50x5
        // sorts before L 100x10.
        names.Sort(new AlphanumComparatorFast());
        Assert.Equal(new[] { "HEA 100", "IPE 80", "IPE 100", "IPE 200", "L 50x5", "L 100x10" }, names.Select(p => p.Name));
    }

    static string CopyOfProfileDatabase()
    {
        // A fresh file name for each call, so tests that write or delete never touch the installed
        // file or each other's copies.
        string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
        File.Copy(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Welvidex\Data\AstorProfiles2020.mdb", copy);
        return copy;
    }

    [Fact]
    public void DatabaseReaderWritesAndReadsWithParameters()
    {
        string database = CopyOfProfileDatabase();
        // With false as the third argument, the connection is opened explicitly on the next line.
        DatabaseReader reader = new DatabaseReader(database, "INSERT INTO IPE_Sections (StandardName, SectionName) VALUES (?, ?)", false);
        Assert.True(reader.OpenConnection());
        // ODBC placeholders are positional, so the parameters must be added in the same order as
        // the '?' marks.
        reader.AddCommandParameter("StandardName", OdbcType.VarChar, "IPE 300 (300x150)");
        reader.AddCommandParameter(new OdbcParameter("SectionName", OdbcType.VarChar), "IPE 300");
        Assert.Equal(1, reader.ExecuteNonQuery());

        // Expected rows: the seeded IPE 80 and IPE 200 plus the row just inserted, with IPE 100
        // filtered out.
        reader.SetQuery("SELECT StandardName FROM IPE_Sections WHERE SectionName<>? ORDER BY rowid");
        reader.AddCommandParameter("SectionName", OdbcType.VarChar, "IPE 100");
        Assert.True(reader.ExecuteReader());
        List<string> read = new List<string>();
        string section = null;
        while (reader.Read())
        {
            reader.GetString(0, ref section);
            read.Add(section);
        }
        Assert.Equal(new[] { "IPE 80 (80x46)", "IPE 200 (200x100)", "IPE 300 (300x150)" }, read);
        Assert.True(reader.CloseConnection());
        File.Delete(database);
    }

    [Fact]
    public void DatabaseReaderFailsSoftlyOnBadSqlAndWithoutAnOpenConnection()
    {
        DatabaseReader missing = new DatabaseReader(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb"), "SELECT 1", true);
        // A missing file makes OpenConnection and Read return false instead of throwing.
        Assert.False(missing.OpenConnection());
        Assert.False(missing.Read());

        string database = CopyOfProfileDatabase();
        DatabaseReader reader = new DatabaseReader(database, "SELECT SectionName FROM IPE_Sections", true);
        // With true as the third argument, Read succeeds without any earlier OpenConnection or
        // ExecuteReader call.
        Assert.True(reader.Read());
        reader.SetQuery("NOT SQL");
        // Bad SQL gives 0 affected rows and a false reader result.
        Assert.Equal(0, reader.ExecuteNonQuery());
        Assert.False(reader.ExecuteReader());
        Assert.True(reader.CloseConnection());
        // A second close reports false.
        Assert.False(reader.CloseConnection());
        reader.SetQuery("DELETE FROM IPE_Sections");
        // Once the connection is closed, the DELETE affects nothing and returns 0.
        Assert.Equal(0, reader.ExecuteNonQuery());
        File.Delete(database);
    }
}
