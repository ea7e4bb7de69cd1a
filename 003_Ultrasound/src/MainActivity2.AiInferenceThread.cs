/*
 * Runs one AI measurement inference through LibManager, chosen by the first set flag in mAIMode,
 * and passes a success code to AiInferenceThreadResult on the form's UI thread. Any return other
 * than 1 is dropped.
 */
using Accord.Video.FFMPEG;
using AForge.Video.DirectShow;
using DALVOVIK.ScreenShare;
using MathNet.Numerics.Statistics;
using Microsoft.WindowsAPICodePack.Dialogs;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using Newtonsoft.Json;
using System.Windows.Forms;
using DALVOVIK;
using System.IO.Ports;
using Ultrasound.Utils;
using MathNet.Numerics.LinearAlgebra.Double;
using Microsoft.AppCenter.Crashes;
using System.Management;
using static Ultrasound.UsImageView;
using static Ultrasound.Listener;
using Microsoft.AppCenter.Analytics;

namespace Ultrasound
{
    public partial class MainActivity2 : Form, CommonCallback, IReturnToParentForm
    {
        void StartAiInferenceThreadFunc()
        {
            // Stays -1 when no mode flag is set, so nothing is reported.
            int nRet = -1;
            // Flags are checked in fixed order, so only the first set one runs: with fat and EF
            // both set, only MSK inference happens.
            if (mAIMode.bFAT_MEASURE)
            {
                nRet = LibManager.libAiInferenceMSKCSharp();
            }
            else if (mAIMode.bACF_MEASURE)
            {
                nRet = LibManager.libAiInferenceACFCSharp();
            }
            else if (mAIMode.bIMT_MEASURE)
            {
                nRet = LibManager.libAiInferenceIMTCSharp();
            }
            else if (mAIMode.bBLADDER_MEASURE)
            {
                nRet = LibManager.libAiInferenceBladderCSharp();
            }
            else if (mAIMode.bEF_MEASURE)
            {
                nRet = LibManager.libAiInferenceEFCSharp(strEFMission);
            }

            if (nRet == 1) // aiInference done
            {
                AiInfernceDelegate dg1 = new AiInfernceDelegate(AiInferenceThreadResult);
                // Invoke waits until AiInferenceThreadResult finishes on the UI thread, which
                // receives nRet through the argument array.
                this.Invoke(dg1, new object[] { nRet });
            }
        }
    }    
}
