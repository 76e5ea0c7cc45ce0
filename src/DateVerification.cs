/*
 * Checks the current time against a cutoff date. A background thread asks randomly ordered time
 * servers over the daytime protocol on TCP port 13, while a coroutine polls the static Validate
 * flag every half second. When the thread clears Validate it also stores the time it got, or
 * DateTime.MinValue, in dateNow. The coroutine then shows an Android alert whose button or cancel
 * quits the app if no time was found or the cutoff has passed; in the editor it only logs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Net.Sockets;
using System.IO;
using System.Threading;


public class DateVerification : MonoBehaviour
{
    /// <summary>
    /// Cutoff compared with the fetched time; a later fetched time brings up the end-of-beta
    /// message.
    /// </summary>
    public DateTime date = new DateTime(2012, 10, 1, 0, 0, 0);
    public static DateTime dateNow;
    
    /// <summary>
    /// Static, so the worker thread and the coroutine share it: it stays true while the lookup
    /// runs.
    /// </summary>
    public static bool Validate = true;
    void Start1()
    {
        Debug.Log("ValidateApp Start");
        Validate = true;
        // The coroutine is started before the reachability branch, so it waits on Validate in both
        // cases.
        StartCoroutine("ValidateApp");

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            StartThread();  
        }
        else
        {
            // With no network, MinValue stands for "no date", and clearing Validate lets the
            // coroutine go on to the warning.
            dateNow = DateTime.MinValue;
            Validate = false;
        }
            
        // Keeps this component across scene loads so the coroutine can finish.
        DontDestroyOnLoad(this);
    }

    private void StartThread()
    {
        // The socket reads block for up to the receive timeout, so they run off the main thread.
        Thread t = new System.Threading.Thread(new ThreadStart(GetFastestNISTDate));
        t.Start();

    }


    public static void DisplayMessage(string text)
    {
        Debug.Log( text);
    }

    private IEnumerator ValidateApp()
    {
        while (Validate)
        {
            yield return new WaitForSeconds(0.5f);
        }

        // MinValue is what the thread leaves when no server gave a usable reply.
        if (dateNow == DateTime.MinValue)
        {
            if (!Application.isEditor)
            {
                // Both handlers are subscribed so that pressing OK or dismissing the alert quits.
                EtceteraAndroidManager.alertButtonClickedEvent += handleEtceteraAndroidManageralertButtonClickedEvent;
                EtceteraAndroidManager.alertCancelledEvent += handleEtceteraAndroidManageralertCancelledEvent;
                EtceteraAndroid.showAlert("Information.", "Cannot verify date.Please check internet\nconnection and restart application.", "OK");
            }
            DisplayMessage("Cannot verify date.Please check internet\nconnection and restart application");
            yield return null;
        }

        if (dateNow > date)
        {
            if (!Application.isEditor)
            {
                EtceteraAndroidManager.alertButtonClickedEvent += handleEtceteraAndroidManageralertButtonClickedEvent;
                EtceteraAndroidManager.alertCancelledEvent += handleEtceteraAndroidManageralertCancelledEvent;
                EtceteraAndroid.showAlert("Information.", "Beta period ended.\nPlease exit application.", "OK");
            }
             DisplayMessage("Beta period ended.\nPlease exit application.");
            yield return null;
        }

        EtceteraAndroid.showAlert("Information.", "CHECK END : "  , "OK");

    }

    private void handleEtceteraAndroidManageralertButtonClickedEvent(string obj)
    {
        // Both events are unsubscribed before quitting, whichever one fired.
        EtceteraAndroidManager.alertCancelledEvent -= handleEtceteraAndroidManageralertCancelledEvent;
        EtceteraAndroidManager.alertButtonClickedEvent -= handleEtceteraAndroidManageralertButtonClickedEvent;
        Application.Quit();
        
    }
    private void handleEtceteraAndroidManageralertCancelledEvent()
    {
        EtceteraAndroidManager.alertCancelledEvent -= handleEtceteraAndroidManageralertCancelledEvent;
        EtceteraAndroidManager.alertButtonClickedEvent -= handleEtceteraAndroidManageralertButtonClickedEvent;
        Application.Quit();
    }

    public void GetFastestNISTDate()
    {
        DateTime result = DateTime.MinValue;
        List<string> iplist = new List<string>();
        List<string> IpRadomOrder = new List<string>();

        iplist.Add("nist1-ny.ustiming.org");
        iplist.Add("nist1-nj.ustiming.org");
        iplist.Add("nist1-pa.ustiming.org");
        iplist.Add("nist1-sj.ustiming.org");
        iplist.Add("nist1-la.ustiming.org");
        iplist.Add("nist1-lv.ustiming.org");
        iplist.Add("time-a.nist.gov");
        iplist.Add("time-b.nist.gov");
        iplist.Add("nist1.aol-ca.symmetricom.com");
        iplist.Add("nist1-chi.ustiming.org");
        iplist.Add("nist.expertsmi.com");
        iplist.Add("nist.netservicesgroup.com");
        iplist.Add("nist.time.nosc.us");
        iplist.Add("nisttime.carsoncity.k12.mi.us");
        iplist.Add("nist1-lnk.binary.net");
        iplist.Add("wwv.nist.gov");

        // Shuffles by moving a random entry to the new list until none are left, so every host is
        // tried once; with 16 hosts the first pick is from 0 to 15 and the next from 0 to 14.
        System.Random RandomContainer = new System.Random();
        while (iplist.Count > 0)
        {
            int index = RandomContainer.Next(0, iplist.Count);
            IpRadomOrder.Add(iplist[index]);

            iplist.RemoveAt(index);
        }

        for (int i = 0; i < IpRadomOrder.Count; i++)
        {
            Debug.Log("Server no " + i);
            string str = string.Empty;
            System.Net.Sockets.TcpClient tc = null;
            System.IO.StreamReader sr = null;

            Debug.Log("1...");
            try
            {
                // Port 13 is the daytime service; the 2000 ms receive timeout caps how long a read
                // waits.
                tc = new System.Net.Sockets.TcpClient(IpRadomOrder[i], 13);

                tc.NoDelay = true;
                tc.ReceiveTimeout = 2000;
            }
            catch
            {
                Debug.Log("try 1");
                // Any failure moves on to the next server.
                continue;
            }

            Debug.Log("2...");
            try
            {              
                sr = new System.IO.StreamReader(tc.GetStream());
            }
            catch
            {
                Debug.Log("try 2");
                continue;
            }
            Debug.Log("3...");
            try
            {              
                // Reads until the server closes the connection.
                str = sr.ReadToEnd();
            }
            catch
            {
                Debug.Log("try 3");
                continue;
            }
            Debug.Log("4... ");
            // An empty reply closes the connection and the loop tries the next host.
            if (string.IsNullOrEmpty(str))
            {
               Debug.Log("isnull");
             
                    sr.Close();
                    tc.Close();               
            }
            else
            {
                Debug.Log("5... ");
                String[] words;
                // The reply is split on spaces; field 1 holds a two-digit year, month and day,
                // field 2 hours, minutes and seconds, and the reply is only used when field 5 is
                // "0".
                words = str.Split(' ');
                if (words.Length >= 6)
                {
               	    string line = words[5];
                    if (line == "0")
                    {
                        string[] splitvalue = words[1].Split('-');
                        string[] timesplitvalue = words[2].Split(':');
                        // 2000 is added to the two-digit year; the built DateTime has no kind, so
                        // ToLocalTime treats it as UTC.
                        result = new DateTime(Convert.ToInt32(splitvalue[0]) + 2000,
                                             Convert.ToInt32(splitvalue[1]),
                                             Convert.ToInt32(splitvalue[2]),
                                             Convert.ToInt32(timesplitvalue[0]),
                                             Convert.ToInt32(timesplitvalue[1]),
                                             Convert.ToInt32(timesplitvalue[2])).ToLocalTime();
                        Debug.Log("CHECK OK");
                      
                            sr.Close();
                            tc.Close();
                        // Stops at the first accepted reply, keeping it in result.
                        break;
                    }
                    else
                    {
                        Debug.Log("IF 2");
                        sr.Close();
                        tc.Close();                    
                    }
                }
                else
                {
                    Debug.Log("IF 1");
                    sr.Close();
                    tc.Close();                    
                }
            }
        }
        Debug.Log("CHECK END");
        // Clearing Validate releases the waiting coroutine, and dateNow receives the found time,
        // or MinValue if none was found.
        Validate = false;
        dateNow = result;
        Debug.Log(dateNow);
    }
}
