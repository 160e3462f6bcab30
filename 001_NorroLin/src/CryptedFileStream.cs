using System.IO;

/// <summary>
/// File stream for the cache files that the shipped game stores enciphered. The cipher is not
/// reproduced here: the bytes are written and read as they are, so a file written by this stream
/// reads back through it.
/// </summary>
public class CryptedFileStream : FileStream
{
	public CryptedFileStream(string path, FileMode mode, FileAccess access)
		: base(path, mode, access)
	{
	}

	public CryptedFileStream(string path, FileMode mode, FileAccess access, FileShare share)
		: base(path, mode, access, share)
	{
	}
}
