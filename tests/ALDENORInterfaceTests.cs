using System;
using System.IO;
using ALDENORInterface;
using Xunit;

public class ALDENORInterfaceTests : IDisposable
{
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
        package = Path.Combine(work, Guid.NewGuid().ToString("N") + ".pkg");
        converter.CreatePackage(Path.Combine(work, "model.spc"), package, new[] { "NC1", "NC2", "NC3" },
            new[] { Path.Combine(work, "a.xml"), Path.Combine(work, "b.xml"), Path.Combine(work, "c.xml") },
            "Contents", new[] { "", "Drawings", "Own/renamed.xml" });
    }

    public void Dispose()
    {
        Directory.Delete(work, true);
        string unpacked = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(package));
        if (Directory.Exists(unpacked))
            Directory.Delete(unpacked, true);
    }

    [Fact]
    public void ReferencesComeBackWithTheirIdsNamesAndFolders()
    {
        converter.GetExternalReferencesInfo(package, out string[] ids, out string[] names, out string[] folders);
        Assert.Equal(new[] { "NC1", "NC2", "NC3" }, ids);
        Assert.Equal(new[] { "a.xml", "b.xml", "renamed.xml" }, names);
        Assert.Equal(new[] { "References", "Drawings", "Own" }, folders);
    }

    [Fact]
    public void ExtractPackageWritesTheOneFileOfTheId()
    {
        string target = Path.Combine(work, "out");
        converter.ExtractPackage(package, "NC2", target);
        Assert.Equal(new[] { Path.Combine(target, "b.xml") }, Directory.GetFiles(target));
        Assert.Equal("<b/>", File.ReadAllText(Path.Combine(target, "b.xml")));
    }

    [Fact]
    public void ExtractALDENORFileUnpacksUnderTempAndNamesTheMainDocument()
    {
        converter.ExtractALDENORFile(package, out string document, out string folder);
        Assert.Equal(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(package)), folder);
        Assert.Equal(Path.Combine(folder, "model.spc"), document);
        Assert.Equal("main", File.ReadAllText(document));
        Assert.Equal("<c/>", File.ReadAllText(Path.Combine(folder, "renamed.xml")));
    }
}
