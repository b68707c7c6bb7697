// Stand-in for the Windows audio device as NAudio's Core Audio API (NAudio.CoreAudioApi) presents it,
// used where the program is not built on Windows. The default render device has one audio session for
// each running process. What is set on a session lasts for the life of the program, kept by process id,
// and each set is written to standard output.
using System.Diagnostics;

namespace NAudio.CoreAudioApi
{
    public enum DataFlow { Render }

    public enum Role { Multimedia }

    // Disposable like the real enumerator and device; the stand-in holds no device handle to release.
    public class MMDeviceEnumerator : IDisposable
    {
        public MMDevice GetDefaultAudioEndpoint(DataFlow dataFlow, Role role) => new MMDevice();

        public void Dispose() { }
    }

    public class MMDevice : IDisposable
    {
        public AudioSessionManager AudioSessionManager { get; } = new AudioSessionManager();

        public void Dispose() { }
    }

    public class AudioSessionManager
    {
        static readonly Dictionary<uint, AudioSessionControl> sessions = new Dictionary<uint, AudioSessionControl>();

        public SessionCollection Sessions
        {
            get
            {
                var running = Process.GetProcesses().Select(process => (uint)process.Id).ToList();
                foreach (var processId in running.Where(id => !sessions.ContainsKey(id)))
                {
                    sessions[processId] = new AudioSessionControl(processId);
                }
                return new SessionCollection(running.Select(id => sessions[id]).ToList());
            }
        }
    }

    public class SessionCollection
    {
        readonly List<AudioSessionControl> sessions;

        internal SessionCollection(List<AudioSessionControl> sessions)
        {
            this.sessions = sessions;
        }

        public int Count => sessions.Count;

        public AudioSessionControl this[int index] => sessions[index];
    }

    public class AudioSessionControl
    {
        internal AudioSessionControl(uint processId)
        {
            GetProcessID = processId;
            SimpleAudioVolume = new SimpleAudioVolume(processId);
        }

        public uint GetProcessID { get; }

        public SimpleAudioVolume SimpleAudioVolume { get; }
    }

    public class SimpleAudioVolume
    {
        readonly uint processId;
        float volume = 1;
        bool mute;

        internal SimpleAudioVolume(uint processId)
        {
            this.processId = processId;
        }

        public float Volume
        {
            get => volume;
            set
            {
                volume = value;
                Console.WriteLine("Core Audio stand-in: process " + processId + " volume " + value);
            }
        }

        public bool Mute
        {
            get => mute;
            set
            {
                mute = value;
                Console.WriteLine("Core Audio stand-in: process " + processId + " mute " + value);
            }
        }
    }
}
