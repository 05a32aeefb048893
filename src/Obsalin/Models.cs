/*
 * Declares the data shared between the host and the plug-in: the account a plug-in runs for, the
 * members the host's menu calls, and the plain records of listing targets, scraped leads and log
 * entries that sessions and the result grid carry.
 */
using System;

namespace Obsalin
{
    /// <summary>The host's account that a plug-in runs for.</summary>
    public class Account
    {
        public string Code { get; set; }
        public string Id { get; set; }
    }

    /// <summary>The host's contract with a plug-in.</summary>
    public interface IPlugin2
    {
        /// <summary>
        /// The host's menu shows this as the tile's caption.
        /// </summary>
        string Name();
        FrmTemplate PluginForm();
        System.Threading.Tasks.Task Start();
        void Stop();
        void ResetCount();
    }

    public class LeadTarget
    {
        public string Id { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
    }

    public class Lead
    {
        public string Id { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
        public string Photo { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Address { get; set; }
        public string Website { get; set; }
        /// <summary>
        /// Coordinates stay text as read from the map's script, such as "-34.58"; they are held as
        /// strings, not numbers.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Country { get; set; }
        public string Search { get; set; }
        public string Category { get; set; }
        /// <summary>0 found, 2 saved.</summary>
        public int Progres { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
    }

    public class ZooplaCoUkUserImages { }

    public class ZooplaCoUkShowroomAddress { }
}
