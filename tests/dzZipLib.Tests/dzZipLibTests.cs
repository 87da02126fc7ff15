/*
 * Tests a zip helper by writing small text files into a temporary folder, zipping or unzipping
 * them through it, then checking entry names with System.IO.Compression or reading the extracted
 * files. xUnit builds a new instance per test, so each test gets its own folder from the field
 * initializer, and Dispose deletes it recursively.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

public class dzZipLibTests : IDisposable
{
    private readonly string dir = Directory.CreateTempSubdirectory().FullName;
    private readonly dzZipLib.dzZipLib zip = new dzZipLib.dzZipLib();

    public void Dispose() => Directory.Delete(dir, true);

    private string P(string name) => Path.Combine(dir, name);

    private string Write(string name, string text)
    {
        string path = P(name);
        // Makes parent folders so names like "src/sub/b.txt" need no setup.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    private string[] Entries(string zipFile)
    {
        using var archive = ZipFile.OpenRead(P(zipFile));
        // Sorting keeps the assertions independent of the archive's entry order.
        return archive.Entries.Select(e => e.FullName).Order().ToArray();
    }

    private void ZipTwo(string zipFile) =>
        Assert.True(zip.ZipFiles(new[] { Write("src/a.txt", "alpha"), Write("src/b.log", "beta") }, P(zipFile)));

    [Fact]
    public void ZipFiles_PutsEachFileInOneZip()
    {
        ZipTwo("a.zip");
        // Entries carry bare file names, without the "src/" folder.
        Assert.Equal(new[] { "a.txt", "b.log" }, Entries("a.zip"));
    }

    [Fact]
    public void UnZipFiles_ExtractsEveryEntryWithItsContent()
    {
        ZipTwo("a.zip");
        Directory.CreateDirectory(P("out"));
        Assert.True(zip.UnZipFiles(P("out"), P("a.zip")));
        Assert.Equal("alpha", File.ReadAllText(P("out/a.txt")));
        Assert.Equal("beta", File.ReadAllText(P("out/b.log")));
    }

    [Fact]
    public void CreateZip_RecursesOrNotAndKeepsMatchingNames()
    {
        Write("src/a.txt", ""); Write("src/a.log", ""); Write("src/sub/b.txt", "");
        zip.CreateZip(P("r.zip"), P("src"), true, @"\.txt$");
        zip.CreateZip(P("n.zip"), P("src"), false, @"\.txt$");
        // Only names ending in .txt are kept, so a.log is left out; recursing adds sub/b.txt with
        // a forward slash.
        Assert.Equal(new[] { "a.txt", "sub/b.txt" }, Entries("r.zip"));
        Assert.Equal(new[] { "a.txt" }, Entries("n.zip"));
    }

    [Fact]
    public void ExtractZip_TakesOnlyMatchingEntries()
    {
        ZipTwo("a.zip");
        zip.ExtractZip(P("a.zip"), P("out"), @"\.txt$");
        Assert.Equal("alpha", File.ReadAllText(P("out/a.txt")));
        Assert.False(File.Exists(P("out/b.log")));
    }

    [Fact]
    public void MissingFoldersAreMade()
    {
        // Neither new/deeper nor made/out exists before these calls.
        ZipTwo("new/deeper/a.zip");
        zip.UnZipFiles(P("made/out"), P("new/deeper/a.zip"));
        Assert.Equal("alpha", File.ReadAllText(P("made/out/a.txt")));
    }
}
