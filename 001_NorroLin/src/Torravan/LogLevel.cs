/*
 * Implicit values run from 0 for DEBUG to 4 for FATAL.
 */
namespace Torravan {

public enum LogLevel {
	DEBUG,
	INFO,
	WARN,
	ERROR,
	FATAL,
}

}
