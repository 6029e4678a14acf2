/*
 * Registers this platform's document, picture, page break and renderer types with
 * DocumentGenerator.
 */
namespace Documentation.Xamarin.Implementation
{
	public static class DocumentGeneratorInitialiser
	{
		public static void Initialise()
		{
			DocumentGenerator.Initialise<Document, Picture, PageBreak, SignatureRenderer, DamageCheckRenderer, AnnotationRenderer>();
		}
	}
}
