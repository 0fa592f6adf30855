/*
 * Gives a derived model a Serialize method that casts this instance to T and writes it as JSON,
 * returning an empty string on any failure.
 */
using LanroVio.VeldaTia.Common;
using System;
using System.Runtime.InteropServices;

namespace LanroVio.VeldaTia.Common
{
    [ClassInterface(ClassInterfaceType.None)]
    public class BaseSerializer<T>
    {
        public string Serialize()
        {
            try
            {
                return JsonSerializer<T>.Serialize((T)((object)this));
            }catch(Exception)
            {
            }

            return string.Empty;
        }
    }
}
