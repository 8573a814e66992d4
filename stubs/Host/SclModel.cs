// Stands in for the SCL model's type library (interop interfaces); ObdeZo only names these types.
namespace ABBSCLMODEL_V1_0 {
	public interface ISCLElement {}
	public interface SCLModel {}
}
