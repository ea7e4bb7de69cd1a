/*
 * Appends a live CPU, RAM and GPU reading to each log line, and can also log that reading on a
 * timer. Every reading goes through _snapshot, which creates the shared static performance
 * counters once via _init and then queries each source. A reading of -1 marks a source as
 * unavailable. GPU use is the sum of all 3D engine counters, and that counter set is rebuilt
 * whenever the list of engine instances changes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace DALVOVIK.Utility
{
    /// <summary>
    /// 로그에 CPU/GPU/RAM 실시간 수치를 함께 기록하는 Wrapper
    /// Log.i / Log.d / Log.e 호출 시 접미사로 [CPU=% | RAM=MB(%) | GPU=%] 자동 첨부
    ///
    /// 로그랑 묶어서 기록하는 것이 유리함. 
    /// 프로세스가 종유된 이후에 리소스를 확인하면 위험할수 있음. 
    /// 분석이 필요한 구간에 로그랑 함께 조회가 가능하니, 이 부분을 고려해서 리소스 추출여부 판단해서 활용할 것. 
    /// </summary>
    public static class SysResourceLog
    {
        // ── 내부 상태 ─────────────────────────────────────────────────────────────
        private static PerformanceCounter          _cpuCounter;
        /// <summary>
        /// Holds one counter per 3D engine instance; it is null when the category or matching
        /// instances are missing, and GPU then prints as N/A.
        /// </summary>
        private static PerformanceCounter[]        _gpuCounters;   // GPU 엔진 다중 인스턴스
        private static Timer                       _timer;
        /// <summary>
        /// This flag is set before any counter is built, so a counter that fails to build is never
        /// retried and its reading stays -1.
        /// </summary>
        private static bool                        _initialized;

        // ── Win32 ─────────────────────────────────────────────────────────────────
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct MEMORYSTATUSEX
        {
            public uint  dwLength;
            public uint  dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX lpBuffer);

        // ── 공개 래퍼 ─────────────────────────────────────────────────────────────

        /// <summary>[I] 리소스 정보 포함 로그</summary>
        public static void i(string msg) => Log.i(msg + "  " + _snapshot());

        /// <summary>[D] 리소스 정보 포함 로그</summary>
        public static void d(string msg) => Log.d(msg + "  " + _snapshot());

        /// <summary>[E] 리소스 정보 포함 로그</summary>
        public static void e(string msg) => Log.e(msg + "  " + _snapshot());

        /// <summary>
        /// 주기적으로 리소스 정보를 Log.i 로 기록.
        /// 앱 시작 시 1회 호출 권장.
        /// </summary>
        public static void Start(int intervalMs = 5000)
        {
            _init();
            // Stopping first drops any earlier timer, so calling Start again changes the interval
            // instead of adding a second timer.
            Stop();
            // A due time of 0 logs the first reading at once and then every intervalMs;
            // System.Threading.Timer runs the callback on a thread-pool thread.
            _timer = new Timer(_ => Log.i(_snapshot()), null, 0, intervalMs);
        }

        /// <summary>주기적 로깅 중지</summary>
        public static void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }

        // ── 스냅샷 ────────────────────────────────────────────────────────────────

        private static string _snapshot()
        {
            _init();
            float  cpu = _readCpu();
            ulong  totalMb, usedMb;
            uint   ramPct;
            (totalMb, usedMb, ramPct) = _readRam();
            float  gpu = _readGpu();

            // Only the GPU has an N/A form; a failed CPU read still prints as -1.0%.
            return gpu >= 0
                ? $"[CPU={cpu:F1}% RAM={usedMb}/{totalMb}MB({ramPct}%) GPU={gpu:F1}%]"
                : $"[CPU={cpu:F1}% RAM={usedMb}/{totalMb}MB({ramPct}%) GPU=N/A]";
        }

        private static void _init()
        {
            if (_initialized) return;
            _initialized = true;

            // CPU
            try
            {
                _cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                // A rate counter reports 0 on its first NextValue, so this discarded read makes
                // the next read a real percentage over the time since.
                _cpuCounter.NextValue(); // 첫 호출 워밍업
            }
            catch { _cpuCounter = null; }

            // GPU — 3D 엔진 인스턴스 전부 합산
            _gpuCounters = _buildGpuCounters();
        }

        private static PerformanceCounter[] _buildGpuCounters()
        {
            try
            {
                // Machines without this category get no GPU counters at all.
                if (!PerformanceCounterCategory.Exists("GPU Engine")) return null;
                var cat       = new PerformanceCounterCategory("GPU Engine");
                // Only instances whose name contains engtype_3D are summed; other engine types are
                // left out.
                var instances = cat.GetInstanceNames()
                                   .Where(n => n.Contains("engtype_3D"))
                                   .ToArray();
                if (instances.Length == 0) return null;

                var counters = instances
                    .Select(n => new PerformanceCounter("GPU Engine", "Utilization (%)", n))
                    .ToArray();
                // Each new counter is warmed up the same way as the CPU counter.
                foreach (var c in counters) c.NextValue(); // 워밍업
                return counters;
            }
            catch { return null; }
        }

        private static float _readCpu()
        {
            // A null counter or a read error both give -1.
            try { return _cpuCounter?.NextValue() ?? -1f; }
            catch { return -1f; }
        }

        private static (ulong totalMb, ulong usedMb, uint percent) _readRam()
        {
            // GlobalMemoryStatusEx requires dwLength to hold the struct size before the call.
            var ms = new MEMORYSTATUSEX { dwLength = (uint)Marshal.SizeOf<MEMORYSTATUSEX>() };
            // On failure all three values are 0, which prints as RAM=0/0MB(0%).
            if (!GlobalMemoryStatusEx(ref ms)) return (0, 0, 0);

            // Integer division floors each figure. For example, 17,179,869,184 total bytes give
            // 16384 MB and 5,000,000,000 free bytes give 4768 MB, so used is 11616 MB.
            ulong totalMb = ms.ullTotalPhys / (1024 * 1024);
            ulong freeMb  = ms.ullAvailPhys / (1024 * 1024);
            // The percentage is taken from dwMemoryLoad, not worked out from these MB values.
            return (totalMb, totalMb - freeMb, ms.dwMemoryLoad);
        }

        private static void _refreshGpuCounters()
        {
            var current = _gpuCounters;
            // Once the counters are null they are never rebuilt here, so GPU stays N/A for the
            // rest of the process.
            if (current == null) return;
            try
            {
                var names = new PerformanceCounterCategory("GPU Engine").GetInstanceNames()
                                .Where(n => n.Contains("engtype_3D"))
                                .OrderBy(n => n);
                // Sorted name lists are compared, so the same engines listed in a different order
                // count as unchanged and keep their counters.
                if (names.SequenceEqual(current.Select(c => c.InstanceName).OrderBy(n => n))) return;
            }
            catch { }
            // Execution reaches this point when the names differ or when listing them threw; the
            // old counters are disposed before a fresh, warmed-up set replaces them.
            foreach (var c in current) c.Dispose();
            _gpuCounters = _buildGpuCounters();
        }

        private static float _readGpu()
        {
            _refreshGpuCounters();
            if (_gpuCounters == null || _gpuCounters.Length == 0) return -1f;
            try
            {
                // 엔진별 합계가 100 초과 가능 → 100 으로 캡
                float sum = _gpuCounters.Sum(c => c.NextValue());
                // Engine loads add up, so readings of 70% and 50% give 120, which is shown as
                // 100.0%.
                return Math.Min(sum, 100f);
            }
            catch { return -1f; }
        }
    }
}
