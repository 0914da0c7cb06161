using UnityEngine;

/// <summary>
/// strict the use of Invoke... etc that they always take string as parameter.
/// </summary>
public static class Extensions
{
	#region InvokeActing
	/// <summary>
	/// Strict method will be called on a coroutine.
	/// </summary>
	/// <param name="method"></param>
	public static void Invoke< T >( this T obj, Method del, float delay ) where T : MonoBehaviour {
		// Unity invokes by method name only, so the delegate must target a method on obj itself; a
		// lambda or a method of another object yields a name obj cannot find.
		obj.Invoke( del.Method.Name, delay );
	}

	/// <summary>
	/// Strict method will be called on a coroutine.
	/// </summary>
	/// <param name="method"></param>
	public static void InvokeRepeating< T >( this T obj, Method del, float delay, float interval ) where T : MonoBehaviour {
		obj.InvokeRepeating( del.Method.Name, delay, interval );
    }
		
	/// <summary>
	/// Call this, then it cancels specified method invoking.
	/// </summary>
	/// <param name="method"></param>
	public static void CancelInvoke< T >( this T obj, Method del ) where T : MonoBehaviour {
		obj.CancelInvoke( del.Method.Name );
	}
		
	/// <summary>
	/// Call this, then it checks if specified method is called on a coroutine.
	/// </summary>
	/// <returns><c>true</c>, if invoking was ised, <c>false</c> otherwise.</returns>
	/// <param name="method"></param>
	public static bool IsInvoking< T >( this T obj, Method del ) where T : MonoBehaviour {
		return obj.IsInvoking( del.Method.Name );
	}

	/// <summary>
	/// Parameterless void only, matching what Unity's string-based Invoke can call.
	/// </summary>
	public delegate void Method();

	#endregion
}
