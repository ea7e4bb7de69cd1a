/*
 * Plays raw 16-bit stereo PCM chunks through NAudio. write pushes bytes into a buffered provider
 * bound to a WaveOutEvent and starts playback if it is not already running. Changing the sample
 * rate tears down the output device and builds a new provider and device, which drops any audio
 * still buffered.
 */
using NAudio.Wave;
using System;

namespace Ultrasound
{
    class AudioTrackManager
    {
        // AudioTrack 의 ByteArray 형태를 NAudio로 변환하기 위한 선언 
        private WaveOutEvent waveOut;                     // 오디오 출력 장치 
        private BufferedWaveProvider bufferedWaveProvider; // 가변길이 PCM 데이터 버퍼  
        private int playbackRate = 22050; // Hz (기본값)

        public AudioTrackManager()
        {
            InitAudio(playbackRate);
        }

        private void InitAudio(int rate)
        {
            Stop(); // 혹시 이미 열려 있으면 닫기 

            // PCM포멧 정의 
            var waveFormat = new WaveFormat(rate, 16, 2); // 16비트, 스테레오

            // 버퍼 설정 
            bufferedWaveProvider = new BufferedWaveProvider(waveFormat)
            {
                DiscardOnBufferOverflow = true, 
                BufferLength = 4096,
                ReadFully = false
            };

            // BufferedWaveProvider == WaveOutEvent에 바인딩하는 버퍼객체 
            waveOut = new WaveOutEvent()
            {
                DesiredLatency = 50, // (ms) 단위로 딜레이 
                NumberOfBuffers=100
            };
            waveOut.Init(bufferedWaveProvider);
        }

        public int getPlaybackRate()
        {
            return playbackRate;
        }

        public bool setPlaybackRate(int rate)
        {
            // When the rate is unchanged, the method returns false and keeps the current device,
            // so repeated calls with the same rate do not drop buffered audio.
            if (rate == playbackRate)
                return false;

            playbackRate = rate;
            InitAudio(rate);

            System.Console.WriteLine($"🎵 setPlaybackRate = {rate}");

            return true;
        }

        public void write(byte[] data, int length)
        {
            // Null or empty chunks are ignored and do not start playback.
            if (data == null || length <= 0) 
                return;

            // 오디오 버퍼에 넣기 
            bufferedWaveProvider.AddSamples(data, 0, length);

            // 재생 중이 아니라면 재생 시작 
            if (waveOut.PlaybackState != PlaybackState.Playing)
                waveOut.Play();
        }

        /// <summary>
        /// Only the output device is disposed and set to null. write needs waveOut, so it must not
        /// be called after Stop or Release until InitAudio runs again. Exceptions from stopping or
        /// disposing are logged to the console and not rethrown.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (waveOut != null)
                {
                    if (waveOut.PlaybackState != PlaybackState.Stopped)
                        waveOut.Stop();

                    waveOut.Dispose();
                    waveOut = null;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("[AudioTrackManager] Exception on Stop(): " + ex.Message);
            }
        }

        public void Release()
        {
            Stop();
            bufferedWaveProvider = null;
        }
    }
}
