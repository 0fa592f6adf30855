using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;

namespace LanroVio.VeldaTia.Common
{
    /// <summary>
    /// Static helpers shared across the app: reflection mapping, icon-to-Base64 conversion, and
    /// "assigned" checks.
    /// </summary>
    public static class Common
    {
        #region MapTo Extension Methods
        /// <summary>
        /// Mapping from Source to make them to fullfilled  target object
        /// </summary>
        /// <typeparam name="TSource">Source acreedo</typeparam>
        /// <typeparam name="TTarget">Acreedo to bring to</typeparam>
        /// <param name="aSource">Source mapping</param>
        /// <param name="aTarget">Target to modified by caller object</param>
        /// <returns>Target object</returns>
        public static TTarget MapTo<TSource, TTarget>(this TSource aSource, TTarget aTarget)
        {
            try
            {
                /* Properties are listed and looked up with the same flags */
                var bindingFlags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

                // Source properties come from the static type TSource, but values are later read
                // from aSource's runtime type. Nullable types are unwrapped, so int? and int
                // compare as equal.
                var src = typeof(TSource)
                    .GetProperties(bindingFlags)

                    /* Take only readable properties */
                    .Where(aProp => aProp.CanRead)

                    /* Select these properties as pairs: Name = property name, Type = property type */
                    .Select(aProp => new { Name = aProp.Name, Type = Nullable.GetUnderlyingType(aProp.PropertyType) ?? aProp.PropertyType })
                    .ToList();

                var dst = aTarget.GetType()
                    .GetProperties(bindingFlags)

                    /* Take only writable properties */
                    .Where(aProp => aProp.CanWrite)

                    /* Select these properties as pairs: Name = property name, Type = property type */
                    .Select(aProp => new { Name = aProp.Name, Type = Nullable.GetUnderlyingType(aProp.PropertyType) ?? aProp.PropertyType })
                    .ToList();

                // Intersect compares the anonymous pairs on both Name and Type. A property is
                // copied only when the names match exactly and the unwrapped types are identical,
                // so same-named properties of another type are skipped. If nothing is shared,
                // aTarget is returned unchanged.
                var sharedProps = src
                    .Intersect(dst).ToList();

                foreach (var item in sharedProps)
                {
                    object objVal = aSource.GetType()
                        .GetProperty(item.Name, bindingFlags)
                        .GetValue(aSource, null);

                    System.Reflection.PropertyInfo propInfo2 = aTarget.GetType().GetProperty(item.Name, bindingFlags);
                    propInfo2.SetValue(aTarget, objVal, null);
                }
            }
            catch (Exception)
            {
                // Rethrowing with throw; keeps the original stack trace for the caller's handler.
                throw;
            }

            return aTarget;
        }

        /// <summary>
        /// Mapping from Source to make them to fullfilled  target object
        /// </summary>
        /// <typeparam name="TSource">Source acreedo</typeparam>
        /// <typeparam name="TTarget">Acreedo to bring to</typeparam>
        /// <param name="aSource">Source mapping</param>
        /// <returns>Target object; if not successfully happened, it returns default(Target)</returns>
        public static TTarget CreateMapped<TSource, TTarget>(this TSource aSource)
            where TTarget : new()
        {
            try
            {
                // Any failure goes to debug output and returns default(TTarget), so a reference
                // target comes back null and the partly filled object is discarded.
                return MapTo<TSource, TTarget>(aSource, new TTarget());
            }
            catch (Exception err)
            {
                Debug.WriteLine(err.ToString());
                return default(TTarget);
            }
        }
        #endregion

        public static string LoadImage(Icon icon)
        {
            // A null or unsavable icon yields an empty string: IconToBytes returns null, and
            // converting null fails inside ImageToBase64's catch.
            return ImageToBase64(IconToBytes(icon));
        }

        public static string ImageToBase64(byte[] imageBytes)
        {
            string base64String = string.Empty;

            try
            {
                base64String = Convert.ToBase64String(imageBytes);
            }catch(Exception ex) { }

            return base64String;
        }

        public static byte[] IconToBytes(Icon icon)
        {
            byte[] bytes = null;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    icon.Save(ms);
                    bytes = ms.ToArray();
                }
            }catch (Exception ex) { }

            return bytes;
        }

        #region Custom Assigned Extension Methods
        public static bool Assigned(this string source)
        {
            return (!string.IsNullOrEmpty(source));
        }
        public static bool Assigned(this DateTime source)
        {
            // DateTime.MinValue stands for an unset date; any later value counts as assigned.
            return (source > DateTime.MinValue);
        }
        public static bool Assigned(this double source)
        {
            // Only NaN is unassigned; zero and the infinities count as assigned.
            return (!double.IsNaN(source));
        }
        public static bool Assigned(this object source)
        {
            // Boxed dates, strings and doubles are routed to their typed overloads so they follow
            // the same rules. Any other value is unassigned only when it is null or DBNull.
            if (source is DateTime)
                return Convert.ToDateTime(source).Assigned();
            else if (source is string)
                return Convert.ToString(source).Assigned();
            else if (source is double)
                return Convert.ToDouble(source).Assigned();

            else return ((source != null) && (source != DBNull.Value));
        }

        public static bool NotAssigned(this object source)
        {
            return !source.Assigned();
        }
        public static bool NotAssigned(this string source)
        {
            return !source.Assigned();
        }
        public static bool NotAssigned(this DateTime source)
        {
            return !source.Assigned();
        }
        public static bool NotAssigned(this double source)
        {
            return !source.Assigned();
        }
        #endregion
    }
}
