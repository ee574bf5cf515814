/*
 * Writes objects as XML through XmlSerializer, either plain or encrypted with a password, and
 * reads both forms back. Save asks for a path and, for the encrypted filter, a password from
 * EncrypForm, then calls SaveToFile. An encrypted file holds a random salt followed by AES data
 * whose key and IV come from the password and that salt; Decrypt splits them again and
 * ReadDecryptFile deserializes the result.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace VariableFrequencyDrive.Utility
{
    /// <summary>
    /// 工程和参数文件的保存与打开：XML文件，或以密码加密的XML文件
    /// </summary>
    public static class FileSaveOpen
    {
        /// <summary>
        /// Number of salt bytes at the head of every encrypted file; Decrypt reads the same count
        /// back before the ciphertext.
        /// </summary>
        private const int SaltSize = 16;

        /// <summary>
        /// 选择保存路径后保存对象，选择加密格式时先输入密码
        /// </summary>
        /// <param name="obj">保存的对象</param>
        /// <param name="filter">XML文件过滤器</param>
        /// <param name="encryptedFilter">加密文件过滤器</param>
        public static bool Save(object obj, string filter, string encryptedFilter)
        {
            using (var dialog = new SaveFileDialog { Filter = filter + "|" + encryptedFilter })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return false;
                string password = "";
                // FilterIndex counts description|pattern pairs from 1, so 2 selects the encrypted
                // format only when filter holds exactly one pair.
                if (dialog.FilterIndex == 2)
                {
                    using (var encrypForm = new EncrypForm())
                    {
                        if (encrypForm.ShowDialog() != DialogResult.OK) return false;
                        password = encrypForm.Password;
                    }
                }
                try
                {
                    SaveToFile(obj, dialog.FileName, password);
                    return true;
                }
                catch (Exception ex)
                {
                    Util.ShowErrMsg(ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// 无密码时保存为XML，有密码时保存为加密文件
        /// </summary>
        internal static void SaveToFile(object obj, string path, string password)
        {
            byte[] xml;
            // The object is serialized into memory first, so a serialization failure throws before
            // the target file is created or overwritten.
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
                xml = stream.ToArray();
            }
            if (string.IsNullOrEmpty(password))
            {
                File.WriteAllBytes(path, xml);
                return;
            }
            // A fresh salt per save makes the derived key and IV differ between files even for the
            // same password.
            byte[] salt = new byte[SaltSize];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            using (var aes = CreateAes(password, salt))
            using (var file = File.Create(path))
            {
                file.Write(salt, 0, salt.Length);
                // Disposing the CryptoStream at the end of this block writes the final padded AES
                // block, so the file holds the whole ciphertext only once the block exits.
                using (var crypto = new CryptoStream(file, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    crypto.Write(xml, 0, xml.Length);
                }
            }
        }

        /// <summary>
        /// 读取XML文件，文件不能按该类型读取时obj为default(T)
        /// </summary>
        public static bool ReadFromXmlFile<T>(ref T obj, string path)
        {
            // A non-null obj decides the type by its runtime type, so an instance of a derived
            // type is read as that type; a null obj falls back to T.
            Type type = obj == null ? typeof(T) : obj.GetType();
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    obj = (T)new XmlSerializer(type).Deserialize(stream);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as a missing file, malformed XML or another root type, ends
                // here without a message box.
                obj = default(T);
                return false;
            }
        }

        /// <summary>
        /// 读取加密文件，密码错误时提示并返回false；解密后不能按该类型读取时obj为null
        /// </summary>
        public static bool ReadDecryptFile(ref object obj, string path, string password)
        {
            byte[] xml;
            try
            {
                if (!Decrypt(path, password, out xml))
                {
                    Util.ShowErrMsg(Lang.Tr("密码错误，无法打开文件"));
                    return false;
                }
            }
            catch (Exception ex)
            {
                Util.ShowErrMsg(ex.Message);
                return false;
            }
            // From here the result is true even when the XML cannot be read as obj's type, in
            // which case obj becomes null; obj must be non-null on entry since its type selects
            // the serializer.
            try
            {
                using (var stream = new MemoryStream(xml))
                {
                    obj = new XmlSerializer(obj.GetType()).Deserialize(stream);
                }
            }
            catch (Exception)
            {
                obj = null;
            }
            return true;
        }

        /// <summary>
        /// 解密文件内容，密码错误时返回false
        /// </summary>
        internal static bool Decrypt(string path, string password, out byte[] xml)
        {
            xml = null;
            byte[] data = File.ReadAllBytes(path);
            // A file too short to hold the salt gets the same false result as a wrong password.
            if (data.Length < SaltSize) return false;
            byte[] salt = new byte[SaltSize];
            Array.Copy(data, salt, SaltSize);
            try
            {
                using (var aes = CreateAes(password, salt))
                using (var decryptor = aes.CreateDecryptor())
                {
                    // A wrong key normally breaks the PKCS7 padding and throws
                    // CryptographicException, which becomes false; other exceptions propagate to
                    // the caller.
                    xml = decryptor.TransformFinalBlock(data, SaltSize, data.Length - SaltSize);
                }
                return true;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        private static Aes CreateAes(string password, byte[] salt)
        {
            var aes = Aes.Create();
            // PBKDF2 with 10000 iterations; the key and the IV are consecutive 32 and 16 bytes of
            // the same output, so both must be taken in this order for files to open again.
            using (var key = new Rfc2898DeriveBytes(password, salt, 10000))
            {
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
            }
            return aes;
        }
    }
}
