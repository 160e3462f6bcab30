/// <summary>
/// Constructors the version managers use to make and copy items.
/// </summary>
public partial class VersionManagerItem
{
  public VersionManagerItem()
  {
  }

  public VersionManagerItem(string name, string md5, int size)
  {
    this.name = name;
    this.md5 = md5;
    this.size = size;
  }

  public VersionManagerItem(VersionManagerItem item)
    : this(item.name, item.md5, item.size)
  {
    this.status = item.status;
  }

  public VersionManagerItem(VersionManagerItem item, VersionManagerItem.Status status)
    : this(item)
  {
    this.status = status;
  }
}
