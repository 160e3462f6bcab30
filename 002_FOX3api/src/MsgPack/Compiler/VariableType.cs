/*
 * Two kinds of variable, Local (0, which is the default) and Arg (1).
 */
namespace MsgPack.Compiler
{
	public enum VariableType
	{
		Local,
		Arg,
	}
}
