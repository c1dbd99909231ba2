/*
 * Exposes a binary value read through the LBCOM library as a sound, wrapping its buffer in a
 * MemoryStream when the object is constructed.
 */
using System;
using System.IO;
using System.Data.SqlTypes;
using LBCOM = LBCOMLib;

namespace AlvoVex.Data.LightBaseProvider.DataTypes
{
    public class SoundDataType
    {
        private eSoundType eType;
        MemoryStream objStream;

        public SoundDataType(LBCOM.LBCOM_Binary objSound)
        {
            objStream = new MemoryStream((byte[])objSound.Buffer);
            // Every instance reports stWave; the buffer's content is not inspected.
            eType = eSoundType.stWave;
        }

        public eSoundType Type
        {
            get { return eType; }
        }
        public MemoryStream Stream
        {
            get { return objStream; }
        }
    }
}
