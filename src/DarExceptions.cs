/*
 * Groups the game's custom exceptions as nested classes, one for unknown quest types and one for
 * unknown enemies. Each supports the standard empty, message, and message-with-inner-exception
 * constructors.
 */
using System;

public abstract class DarExceptions {

	public class NoSuchQuestTypeException : Exception {
		public NoSuchQuestTypeException() {
			
		}
		public NoSuchQuestTypeException(string message)
			: base(message)
		{
			
		}
		public NoSuchQuestTypeException(string message, Exception inner)
			: base(message, inner)
		{
			
		}
	}

	public class NoSuchEnemyException : Exception {
		public NoSuchEnemyException() {

		}
		public NoSuchEnemyException(string message)
			: base(message)
		{

		}
		public NoSuchEnemyException(string message, Exception inner)
			: base(message, inner)
		{

		}
	}

}
