/*
 * Tests ALDENORToGTCX against real packages on disk. Each test instance builds a temp folder with
 * a main document and three XML files, and packs them with "Contents" as the main folder. The
 * tests then read back the reference ids, names and folders, extract a single reference, and
 * unpack the whole package. The three folder entries cover an empty folder, a folder name, and a
 * folder with a file name. Dispose removes both the work folder and the folder under temp that
 * ExtractALDENORFile unpacks into.
 */
using System;
using System.IO;
using ALDENORInterface;
using Xunit;

public class ALDENORInterfaceTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, and the GUID gives each one its own folder, so
    /// tests never share files.
    /// </summary>
    private readonly string work = Path.Combine(Path.GetTempPath(), "aldenor-" + Guid.NewGuid().ToString("N"));
    private readonly ALDENORToGTCX converter = new ALDENORToGTCX();
    private readonly string package;

    public ALDENORInterfaceTests()
    {
        Directory.CreateDirectory(work);
        File.WriteAllText(Path.Combine(work, "model.spc"), "main");
        File.WriteAllText(Path.Combine(work, "a.xml"), "<a/>");
        File.WriteAllText(Path.Combine(work, "b.xml"), "<b/>");
        File.WriteAllText(Path.Combine(work, "c.xml"), "<c/>");
        package = CreatePackage("Contents");
    }

    // With "Main" the main document is not the package's first part: /Drawings/b.xml comes before it.
    private string CreatePackage(string mainFolder)
    {
        string created = Path.Combine(work, Guid.NewGuid().ToString("N") + ".pkg");
        // The third folder entry carries a file name: the tests expect folder Own and name
        // renamed.xml for NC3.
        converter.CreatePackage(Path.Combine(work, "model.spc"), created, new[] { "NC1", "NC2", "NC3" },
            new[] { Path.Combine(work, "a.xml"), Path.Combine(work, "b.xml"), Path.Combine(work, "c.xml") },
            mainFolder, new[] { "", "Drawings", "Own/renamed.xml" });
        return created;
    }

    public void Dispose()
    {
        Directory.Delete(work, true);
        // Mirrors where ExtractALDENORFile unpacks: temp plus the package name without its
        // extension, so a.pkg would unpack to temp/a. Only the constructor's package is unpacked
        // that way.
        string unpacked = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(package));
        if (Directory.Exists(unpacked))
            Directory.Delete(unpacked, true);
    }

    [Theory]
    [InlineData("Contents")]
    [InlineData("Main")]
    public void ReferencesComeBackWithTheirIdsNamesAndFolders(string mainFolder)
    {
        // With both main folders the results must match, whichever part comes first in the
        // package.
        converter.GetExternalReferencesInfo(CreatePackage(mainFolder), out string[] ids, out string[] names, out string[] folders);
        Assert.Equal(new[] { "NC1", "NC2", "NC3" }, ids);
        Assert.Equal(new[] { "a.xml", "b.xml", "renamed.xml" }, names);
        // The empty folder entry for NC1 comes back as References.
        Assert.Equal(new[] { "References", "Drawings", "Own" }, folders);
    }

    [Fact]
    public void ExtractPackageWritesTheOneFileOfTheId()
    {
        string target = Path.Combine(work, "out");
        converter.ExtractPackage(package, "NC2", target);
        // Exactly one file is written, so only NC2's part is extracted.
        Assert.Equal(new[] { Path.Combine(target, "b.xml") }, Directory.GetFiles(target));
        Assert.Equal("<b/>", File.ReadAllText(Path.Combine(target, "b.xml")));

        // Reuses the same target folder. NC3's file lands directly in it as renamed.xml, without
        // an Own subfolder.
        converter.ExtractPackage(CreatePackage("Main"), "NC3", target);
        Assert.Equal("<c/>", File.ReadAllText(Path.Combine(target, "renamed.xml")));

        // A directory named b.xml blocks the file's path, so extraction must fail; ThrowsAny
        // accepts any exception type.
        Directory.CreateDirectory(Path.Combine(work, "taken", "b.xml"));
        Assert.ThrowsAny<Exception>(() => converter.ExtractPackage(package, "NC2", Path.Combine(work, "taken")));
    }

    [Fact]
    public void ExtractALDENORFileUnpacksUnderTempAndNamesTheMainDocument()
    {
        converter.ExtractALDENORFile(package, out string document, out string folder);
        // The folder name comes from the package file, so a package named 3f2e.pkg unpacks to
        // temp/3f2e.
        Assert.Equal(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(package)), folder);
        Assert.Equal(Path.Combine(folder, "model.spc"), document);
        Assert.Equal("main", File.ReadAllText(document));
        // The renamed reference sits at the folder's root, not under Own.
        Assert.Equal("<c/>", File.ReadAllText(Path.Combine(folder, "renamed.xml")));
    }
}
