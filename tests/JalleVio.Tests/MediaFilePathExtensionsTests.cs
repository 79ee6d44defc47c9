using System.IO;
using Intel.Zenvovia.MediaShare.Client.Model;
using Xunit;

namespace JalleVio.Tests
{
    public class MediaFilePathExtensionsTests
    {
        [Fact]
        public void SortsNamesByExtensionAndTellsFoldersFromFiles()
        {
            Assert.True(@"C:\Pictures\Beach.JPG".IsImageFile());
            Assert.True("song.Mp3".IsAudioFile());
            Assert.True("clip.WMV".IsVideoFile());
            Assert.False("clip.WMV".IsImageFile());
            Assert.False("notes.txt".IsImageFile() || "notes.txt".IsAudioFile() || "notes.txt".IsVideoFile());

            var file = Path.GetTempFileName();
            Assert.True(Path.GetTempPath().IsFolder());
            Assert.False(file.IsFolder());
            File.Delete(file);
            Assert.Throws<FileNotFoundException>(() => file.IsFolder());
        }
    }
}
