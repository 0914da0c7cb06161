/*
 * Round-trips objects through Base64 text. Serialize lets an ISerializable write itself into an
 * in-memory BinaryWriter and encodes the result. Deserialize decodes the text, creates a fresh T
 * and lets it read itself back. Write and Read must handle fields in the same order, because the
 * binary stream carries no field names. Start runs one round trip with a NoticePopup.Dictionary
 * and logs each entry with its key in hex.
 */
using System;
using System.IO;
using UnityEngine;

public class Formatter : MonoBehaviour
{
    #region Private Fields
    #endregion

    public interface ISerializable
    {
        void Write( BinaryWriter stream );
        void Read( BinaryReader stream );
    }

    #region MonoBehaviour Methods
    public void Start() {
        uint key = 0xdeadbeef;
        var val = DateTime.Now;

        var dic = new NoticePopup.Dictionary();
        dic.Add( key, val );

        var encodedStr = Serialize( dic );

        var result = Deserialize< NoticePopup.Dictionary >( encodedStr );
        foreach( var each in result ) {
            Debug.Log( "k : " + each.Key.ToString( "X" ) + ", v : " + each.Value );
        }
    }
    #endregion

    #region Public Methods
    public static string Serialize( ISerializable target ) {
        using( var stream = new MemoryStream() ) {
            using( var writer = new BinaryWriter( stream ) ) {
                #region GENERATE SERIALIZED BINARY STREAM DATA
                target.Write( writer );
                #endregion

                #region CLOSE STREAM
                // Flushes the writer's bytes into the MemoryStream before the buffer is encoded
                // below.
                writer.Close();
                #endregion
            }

            #region ENCODE BINARY STREAM DATA WITH BASE 64
            byte[] bytes_data = stream.GetBuffer();
            return Convert.ToBase64String( bytes_data );
            #endregion
        }
    }

    /// <summary>
    /// return default( T ) if failed to deserialize.
    /// </summary>
    public static T Deserialize< T >( string encodedString ) where T : ISerializable {
        // Any failure is logged and becomes default(T), which is null when T is a class. Failures
        // include bad Base64, a T without the public parameterless constructor that
        // Activator.CreateInstance needs, and an exception thrown inside Read.
        try {
            #region DECODE BINARY DATA WITH BASE 64
            byte[] bytes_data = Convert.FromBase64String( encodedString );
            #endregion

            using( var stream = new MemoryStream( bytes_data ) ) {
                var inst = Activator.CreateInstance< T >();

                using( var reader = new BinaryReader( stream ) ) {
                    #region GENERATE DESERIALIZED BINARY STREAM DATA
                    inst.Read( reader );
                    #endregion

                    #region CLOSE STREAM
                    reader.Close();
                    #endregion
					
					return inst;
                }
            }
        } catch( Exception e ) {
            Debug.LogError( e );
        }

        return default( T );
    }
	#endregion
}
