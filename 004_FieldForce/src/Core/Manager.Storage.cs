using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Storage

		/// <summary>
		/// The app's folder; StoragePath, inside it, holds everything the app stores.
		/// </summary>
		public string RootStoragePath { get; } = Xamarin.Essentials.FileSystem.AppDataDirectory;

		public string StoragePath => Path.Combine(RootStoragePath, "Data");

		/// <summary>
		/// Storage paths are written with backslashes; this maps one to a full path on this device.
		/// </summary>
		string MapPath(string path)
		{
			return Path.Combine(StoragePath, path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar));
		}

		public bool FileExists(string path)
		{
			return File.Exists(MapPath(path));
		}

		public string[] ListFiles(string path)
		{
			var folder = MapPath(path);
			return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName).ToArray() : new string[0];
		}

		public string[] ListFolders(string path)
		{
			var folder = MapPath(path);
			return Directory.Exists(folder) ? Directory.GetDirectories(folder).Select(Path.GetFileName).ToArray() : new string[0];
		}

		public void CreateFolder(string path)
		{
			Directory.CreateDirectory(MapPath(path));
		}

		/// <summary>
		/// Deletes the folder and all it holds.
		/// </summary>
		public void ClearFolder(string path)
		{
			var folder = MapPath(path);
			if (Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
		}

		public void DeleteFile(string path)
		{
			var file = MapPath(path);
			if (File.Exists(file))
			{
				File.SetAttributes(file, FileAttributes.Normal);
				File.Delete(file);
			}
		}

		public void CopyFile(string source, string target)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(MapPath(target)));
			File.Copy(MapPath(source), MapPath(target), true);
		}

		public void MarkAsReadOnly(string path)
		{
			File.SetAttributes(MapPath(path), FileAttributes.ReadOnly);
		}

		/// <summary>
		/// The file's content, decrypted when it was written encrypted; null when there is no file.
		/// </summary>
		public byte[] ReadData(string path)
		{
			var file = MapPath(path);
			if (!File.Exists(file))
			{
				return null;
			}
			var data = File.ReadAllBytes(file);
			return Decrypt(data) ?? data;
		}

		/// <summary>
		/// Writes the whole file at once: it is written beside and then put in place, so a reader
		/// never sees it half written.
		/// </summary>
		public void WriteData(string path, byte[] data, bool encrypt)
		{
			var file = MapPath(path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			var written = file + "." + Guid.NewGuid().ToString("N") + ".tmp";
			File.WriteAllBytes(written, encrypt ? Encrypt(data) : data);
			if (File.Exists(file))
			{
				File.Replace(written, file, null);
			}
			else
			{
				File.Move(written, file);
			}
		}

		public Stream OpenStream(string path)
		{
			return File.OpenRead(MapPath(path));
		}

		public Stream OpenWriteStream(string path)
		{
			var file = MapPath(path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			return File.Create(file);
		}

		public XElement ReadXElement(string path)
		{
			var data = ReadData(path);
			if (data == null)
			{
				return null;
			}
			using (var stream = new MemoryStream(data))
			{
				return XElement.Load(stream);
			}
		}

		/// <summary>
		/// Writes the value as JSON, encrypted.
		/// </summary>
		public void Write<T>(string path, T value)
		{
			WriteData(path, System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), true);
		}

		/// <summary>
		/// The JSON value Write stored, or default when there is none.
		/// </summary>
		public T Read<T>(string path)
		{
			var data = ReadData(path);
			return data == null ? default(T) : JsonConvert.DeserializeObject<T>(System.Text.Encoding.UTF8.GetString(data));
		}

		public async Task<bool> LaunchAsync(string path)
		{
			await Xamarin.Essentials.Launcher.OpenAsync(new Uri(MapPath(path)).AbsoluteUri);
			return true;
		}

		/// <summary>
		/// Opens a plain copy of the file (or of data, when given) from the cache folder.
		/// </summary>
		public async Task<bool> LaunchTempAsync(string path, byte[] data)
		{
			var file = Path.Combine(Xamarin.Essentials.FileSystem.CacheDirectory, Path.GetFileName(path.Replace('\\', '/')));
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, data ?? ReadData(path));
			await Xamarin.Essentials.Launcher.OpenAsync(new Uri(file).AbsoluteUri);
			return true;
		}

		#endregion

		#region Encryption

		static readonly byte[] EncryptedHeader = { 0x46, 0x46, 0x45, 0x31 };

		/// <summary>
		/// The device's own key, made on first use and kept in the app's folder.
		/// </summary>
		byte[] Key
		{
			get
			{
				if (_key == null)
				{
					var file = Path.Combine(RootStoragePath, "Key.dat");
					if (!File.Exists(file))
					{
						Directory.CreateDirectory(RootStoragePath);
						using (var random = RandomNumberGenerator.Create())
						{
							var key = new byte[32];
							random.GetBytes(key);
							File.WriteAllBytes(file, key);
						}
					}
					_key = File.ReadAllBytes(file);
				}
				return _key;
			}
		}
		byte[] _key;

		public byte[] Encrypt(byte[] data)
		{
			using (var output = new MemoryStream())
			{
				using (var stream = EncryptStream(output))
				{
					stream.Write(data, 0, data.Length);
				}
				return output.ToArray();
			}
		}

		/// <summary>
		/// Null when the data was not encrypted with this device's key.
		/// </summary>
		public byte[] Decrypt(byte[] data)
		{
			try
			{
				using (var stream = DecryptStream(new MemoryStream(data), false))
				using (var output = new MemoryStream())
				{
					stream?.CopyTo(output);
					return stream == null ? null : output.ToArray();
				}
			}
			catch (CryptographicException)
			{
				return null;
			}
		}

		/// <summary>
		/// What is written to the returned stream reaches stream encrypted: a header, the IV, then
		/// AES-CBC.
		/// </summary>
		public Stream EncryptStream(Stream stream)
		{
			var aes = Aes.Create();
			aes.Key = Key;
			aes.GenerateIV();
			stream.Write(EncryptedHeader, 0, EncryptedHeader.Length);
			stream.Write(aes.IV, 0, aes.IV.Length);
			return new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write);
		}

		/// <summary>
		/// Reads stream decrypted; a stream that was not encrypted is read as it is.
		/// </summary>
		public Stream DecryptStream(Stream stream)
		{
			return DecryptStream(stream, true);
		}

		Stream DecryptStream(Stream stream, bool allowPlain)
		{
			var buffered = stream;
			if (!stream.CanSeek)
			{
				buffered = new MemoryStream();
				stream.CopyTo(buffered);
				stream.Dispose();
				buffered.Position = 0;
			}
			var start = buffered.Position;
			var header = new byte[EncryptedHeader.Length + 16];
			var read = 0;
			int count;
			while (read < header.Length && (count = buffered.Read(header, read, header.Length - read)) > 0)
			{
				read += count;
			}
			if (read < header.Length || !header.Take(EncryptedHeader.Length).SequenceEqual(EncryptedHeader))
			{
				if (!allowPlain)
				{
					return null;
				}
				buffered.Position = start;
				return buffered;
			}
			var aes = Aes.Create();
			aes.Key = Key;
			aes.IV = header.Skip(EncryptedHeader.Length).ToArray();
			return new CryptoStream(buffered, aes.CreateDecryptor(), CryptoStreamMode.Read);
		}

		#endregion
	}
}
