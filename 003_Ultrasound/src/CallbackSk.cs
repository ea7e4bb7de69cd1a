using System.Runtime.InteropServices;
using System.Threading;

namespace Ultrasound
{
    /// <summary>
    /// Receives PW Doppler audio from the probe library through a shared native buffer and hands it
    /// to a worker thread for playback.
    /// </summary>
    class CallbackSk
    {
        [DllImport("Probe_API_Library.dll", EntryPoint = "SetPWAudioDirectBuffer_Ex")]
        static extern void DalvovikJNI_setDirectBuffer(nint buffer); // C++ 라이브러리에 buffer 포인터를 넘기는 함수 

        /// <summary>
        /// Native and managed buffers share this size, so a length above 30000 would overrun them
        /// during the copy.
        /// </summary>
        private const int size = 30000; // 버퍼 크기 
        public nint mByteBuffer; // native 메모리 버퍼 
        private byte[] mPlayByte = new byte[size]; // C#에서 읽을 managed 버퍼 
        private AudioTrackManager mAudioManager = new AudioTrackManager(); // 오디오 manager 초기화 
        private Thread mThread;
        private object lockObj = new object(); // 락 객체 
        private volatile int mLength = 0;
        private volatile int mPendingRate = 0; // worker thread에서 적용할 재생 rate 

        public CallbackSk()
        {
            // native 메모리 버퍼 할당 및 C++에 전달 
            mByteBuffer = Marshal.AllocHGlobal(size);
            // The native library keeps this pointer, so the memory must stay allocated for as long
            // as the library may write to it.
            DalvovikJNI_setDirectBuffer(mByteBuffer);
            System.Console.WriteLine($"✅ SetPWAudioDirectBuffer_Ex called with buffer = {mByteBuffer}");

            mThread = new Thread(Run) { IsBackground = true };
            mThread.Start(); // 스레드 시작 
        }

        public void getPwVoice(int length, float prf)
        {
            System.Console.WriteLine("prf: " + prf);
            // Upsamples by PRF range: 5000 gives 10000 Hz, 3000 gives 12000 Hz, 1500 gives 12000
            // Hz. Below 1000 the current rate is kept.
            float rate = prf >= 4000f ? prf * 2 : (prf >= 2000f) ? prf * 4 : (prf >= 1000f) ? prf * 8 : mAudioManager.getPlaybackRate();
            // The worker thread applies the rate before its next write, so playback is never reset
            // from this thread.
            if (prf >= 1000f)
                mPendingRate = (int)rate;

            // Set before the pulse so that the worker sees the new length when it wakes.
            mLength = length;

            // 데이터 갱신 후 thread에 시그널 전달 
            lock (lockObj)
            {
                // A pulse sent while the worker is busy playing is lost, because Monitor does not
                // queue signals, so that block is skipped.
                Monitor.Pulse(lockObj);
            }
        }

        private void Run()
        {
            while (true)
            {
                lock (lockObj)
                {
                    Monitor.Wait(lockObj); // signal 대기 
                }
                // The length is reset after playback, so a spurious wake with no new data plays
                // nothing.
                if (mLength > 0)
                {
                    // native buffer에서 managed buffer로 복사 
                    Marshal.Copy(mByteBuffer, mPlayByte, 0, mLength);

                    System.Console.WriteLine($"🔊 Run(): Playing audio, length = {mLength}, first byte = {mPlayByte[0]}");
                    int pendingRate = mPendingRate;
                    if (pendingRate > 0 && mAudioManager.getPlaybackRate() != pendingRate)
                        mAudioManager.setPlaybackRate(pendingRate);
                    // 오디오 출력 
                    mAudioManager.write(mPlayByte, mLength);
                    mLength = 0;
                }
            }
        }


        /// <summary>
        /// After this the native library must no longer write into the buffer. The worker thread is
        /// not stopped here.
        /// </summary>
        public void Dispose()
        {
            Marshal.FreeHGlobal(mByteBuffer);
        }
    }
}
