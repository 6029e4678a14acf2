// Stands in for Syncfusion.DocIO.DLS.WPicture: a run holding an inline drawing of an image part of
// the document, sized from the image's pixels (at 96 dots an inch) and its scales.
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;
using SkiaSharp;
using Extent = DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent;
using Extents = DocumentFormat.OpenXml.Drawing.Extents;

namespace Syncfusion.DocIO.DLS
{
	public interface IWPicture : IEntity
	{
		void LoadImage(byte[] imageBytes);

		float HeightScale { get; set; }

		float WidthScale { get; set; }
	}

	public class WPicture : Entity, IWPicture
	{
		const long EmuPerPixel = 9525;
		readonly WordDocument _document;
		float _heightScale = 100;
		float _widthScale = 100;
		SKImageInfo _size;

		internal WPicture(Run run) : base(run)
		{
		}

		/// <summary>
		/// A picture of the document, with no image until LoadImage.
		/// </summary>
		public WPicture(IWordDocument document) : base(new Run())
		{
			_document = (WordDocument)document;
			Register(this);
		}

		/// <summary>
		/// Adds the image (PNG, JPEG, GIF or BMP) to the document and shows it at its size.
		/// </summary>
		public void LoadImage(byte[] imageBytes)
		{
			_size = SKBitmap.DecodeBounds(imageBytes);
			if (_size.Width <= 0 || _size.Height <= 0)
				throw new ArgumentException("The data is not an image", nameof(imageBytes));
			var part = _document.MainPart.AddImagePart(ImageType(imageBytes));
			using (var stream = new MemoryStream(imageBytes))
				part.FeedData(stream);
			var id = _document.NextDrawingId();
			Element.RemoveAllChildren();
			Element.AppendChild(new W.Drawing(
				"<w:drawing xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\" " +
				"xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\" " +
				"xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">" +
				"<wp:inline distT=\"0\" distB=\"0\" distL=\"0\" distR=\"0\"><wp:extent cx=\"0\" cy=\"0\"/>" +
				$"<wp:docPr id=\"{id}\" name=\"Picture {id}\"/><wp:cNvGraphicFramePr><a:graphicFrameLocks noChangeAspect=\"1\"/></wp:cNvGraphicFramePr>" +
				"<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic>" +
				$"<pic:nvPicPr><pic:cNvPr id=\"0\" name=\"Picture {id}\"/><pic:cNvPicPr/></pic:nvPicPr>" +
				$"<pic:blipFill><a:blip r:embed=\"{_document.MainPart.GetIdOfPart(part)}\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>" +
				"<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"0\" cy=\"0\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></pic:spPr>" +
				"</pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing>"));
			UpdateSize();
		}

		/// <summary>
		/// The shown height as a percentage of the image's.
		/// </summary>
		public float HeightScale
		{
			get => _heightScale;
			set
			{
				_heightScale = value;
				UpdateSize();
			}
		}

		public float WidthScale
		{
			get => _widthScale;
			set
			{
				_widthScale = value;
				UpdateSize();
			}
		}

		void UpdateSize()
		{
			var cx = (long)(_size.Width * EmuPerPixel * _widthScale / 100);
			var cy = (long)(_size.Height * EmuPerPixel * _heightScale / 100);
			foreach (var extent in Element.Descendants<Extent>())
			{
				extent.Cx = cx;
				extent.Cy = cy;
			}
			foreach (var extents in Element.Descendants<Extents>())
			{
				extents.Cx = cx;
				extents.Cy = cy;
			}
		}

		static PartTypeInfo ImageType(byte[] data)
		{
			if (data.Length > 3 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
				return ImagePartType.Png;
			if (data.Length > 2 && data[0] == 'G' && data[1] == 'I' && data[2] == 'F')
				return ImagePartType.Gif;
			if (data.Length > 1 && data[0] == 'B' && data[1] == 'M')
				return ImagePartType.Bmp;
			return ImagePartType.Jpeg;
		}
	}
}
