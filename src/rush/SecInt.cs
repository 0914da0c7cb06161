using System;

namespace rush
{
    /// <summary>
    /// An int kept DES-encrypted in memory; it is decrypted only while it is read.
    /// </summary>
    public class SecInt : SecValue
    {
        private byte[] _data;

        public SecInt( int value ) {
            _data = DesEncrypt( BitConverter.GetBytes( value ) );
        }

        public static implicit operator int( SecInt v ) {
            return BitConverter.ToInt32( DesDecrypt( v._data ), 0 );
        }

        public static implicit operator SecInt( int v ) {
            return new SecInt( v );
        }
    }
}
