/*
 * Holds an id and raw image bytes; Image is null until it is set.
 */
namespace Cyvatix.Database {
  public class Picture {
    private long _pictureId;
    private byte[] _image;

    public long PictureId { get => _pictureId; set => _pictureId = value; }
    public byte[] Image { get => _image; set => _image = value; }
  }
}
