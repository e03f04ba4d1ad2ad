// Stand-in for iText 7 form filling (not served): namespaces the code imports without using a type of them.
namespace iText.Forms.Form.Element { class N { } }
namespace iText.Forms.Xfdf { class N { } }
namespace iText.Kernel.Colors { class N { } }
namespace iText.Kernel.Events { class N { } }
namespace iText.Kernel.Exceptions { class N { } }
namespace iText.Kernel.Font { class N { } }
namespace iText.Kernel.Geom { class N { } }
namespace iText.Kernel.Pdf.Annot { class N { } }
namespace iText.Kernel.Pdf.Filters { class N { } }
namespace iText.Kernel.Pdf.Xobject { class N { } }
namespace iText.Layout { class N { } }
namespace iText.Layout.Borders { class N { } }
namespace iText.Layout.Element { class N { } }
namespace iText.Layout.Properties { class N { } }
namespace iText.Layout.Renderer { class N { } }
namespace iText.Svg { public static class SvgConstants { } }
