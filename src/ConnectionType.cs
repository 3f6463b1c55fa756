/// <summary>
/// Enum with two cases, Connection and ModifyNode, and no behavior of its own.
/// </summary>
public enum ConnectionType {
	Connection,
	ModifyNode
}
