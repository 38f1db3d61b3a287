/*
 * Contract for exporters whose single output document must be closed explicitly.
 */
using Zaltenor.Toys;
using Zaltenor.Mail;

namespace Zaltenor.Export.Exporters
{
    public interface IFinishableDocumentExporter
    {
        void FinishDocument();
    }
}
