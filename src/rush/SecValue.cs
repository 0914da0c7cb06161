/*
 * Provides DES encryption helpers for subclasses. The key is eight random ASCII letters, made on
 * first use and kept in a static field for the rest of the process. The same key serves as both
 * key and IV, and keyStr exposes it as text.
 */
using System.Text;
using System.Security.Cryptography;

namespace rush
{
    public class SecValue
    {
        #region "DES HASH KEY"
        private const int KeyLength = 8;

        private static byte[] __key = null;
        private static DESCryptoServiceProvider _provider = new DESCryptoServiceProvider();
        private static RandomNumberGenerator _random = RandomNumberGenerator.Create();

        private static byte[] _key {
            get {
                if( __key == null ) {
                    __key = RandomKey();
                }

                return __key;
            }
        }

        public static string keyStr
        {
            get {
                return ( new ASCIIEncoding() ).GetString( _key );
            }
        }

        private static byte[] RandomKey()
        {
            byte[] key = new byte[KeyLength];
            byte[] buffer = new byte[1];
            for( int i = 0; i < KeyLength; i++ ) {
                int value;
                do {
                    _random.GetBytes( buffer );
                    value = buffer[ 0 ];
                } while( value >= 208 );
                value %= 52;

                // Values 0 to 25 become 'A' to 'Z', and 26 to 51 become 'a' to 'z'.
                if( value < 26 ) {
                    key[ i ] = (byte)( 65 + value );
                } else {
                    key[ i ] = (byte)( 97 + value - 26 );
                }
            }

            return key;
        }
        #endregion

        #region "ENCODE"
        protected static byte[] DesEncrypt( byte[] data ) {
            return _provider.CreateEncryptor( _key, _key ).TransformFinalBlock( data, 0, data.Length );
        }

        protected static byte[] DesDecrypt( byte[] data ) {
            return _provider.CreateDecryptor( _key, _key ).TransformFinalBlock( data, 0, data.Length );
        }
        #endregion
    }
}
