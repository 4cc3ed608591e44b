/*
 * Moves a DataTable to or from a terminal through a TCP listener on port 8080, one transfer per
 * call. ToDataCollector saves DataToSend as an XML file and streams it to the first client that
 * connects. FromDataCollector writes whatever a client sends into the received-data XML file until
 * the client closes. Each transfer also starts listenerThread, which stops the shared _tcpListener
 * after about 23 seconds so that a blocked AcceptSocket throws and the wait ends. Status text and
 * progress go to the observer passed to the constructor, and Dispose stops the listener so a
 * transfer can be cut short.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Data;
using System.Windows.Forms;

namespace KompletacjaMELRATRA
{
// to jest klasa do konfiguracji transmisji danych z kolektorów
public class TransmissionData : ITransmissionObserved, IDisposable
{
    /// <summary>
    /// Receives every status and progress update, called on whichever thread runs the transfer.
    /// </summary>
    private ITransmitionObserver _observer;
    /// <summary>
    /// A new listener is made for each transfer and is shared with the timeout thread; stopping it
    /// from that thread is what unblocks AcceptSocket.
    /// </summary>
    private TcpListener _tcpListener;

    /// <summary>
    /// Must be set before ToDataCollector; if it is null, WriteXml throws and the transfer ends
    /// with an error message.
    /// </summary>
    public DataTable DataToSend {get; set;}

    public TransmissionData(ITransmitionObserver observer)
    {
        _observer = observer;
    }

    /// <summary>
    /// Timeout guard. After a 20 ms pause it checks whether a client is already waiting and exits
    /// at once if so. Otherwise it waits until 23 s after its start and then stops the listener.
    /// Pending is not checked again inside the loop, so once the wait begins only the limit or
    /// Abort ends it.
    /// </summary>
    private void listenerThread()
    {
        long tick_0,tick_1;

        tick_0=DateTime.Now.Ticks;
        bool result = true;
        try
        {
            Thread.Sleep(20);
            // If Pending throws, for example because the listener has not been started yet, result
            // stays true and the timeout still runs.
            result = !_tcpListener.Pending();
        }
        catch { }
        
        while (result)
        {
            // czeka bez zajmowania procesora; Abort() watku w pustej petli wywraca Mono
            Thread.Sleep(100);
            tick_1=DateTime.Now.Ticks;
            // Ticks are 100 ns units, so 230e6 ticks is 23 seconds.
            if (tick_1 - tick_0 > 230e6 )
            {
                _tcpListener.Stop();
                return;
            }
        }
    }

    // Przesyłanie z aplikacji do kolektora
    public void ToDataCollector()
    {
        try
        {
            // The schema is written with the rows, so the file carries column types as well as
            // data; the file is reopened below by name and sent byte for byte.
            DataToSend.WriteXml(XmlDataFile.NameBeforeCompletion(), XmlWriteMode.WriteSchema);
        }
        catch (Exception ex)
        {
            UpdateResultMessage("Błąd podczas transmisji: " + ex.Message);
            return;
        }

        try
        {
            _tcpListener = new TcpListener(IPAddress.Any, 8080);
        }
        catch { }

        if (_tcpListener == null)
        {
            UpdateResultMessage("Nie można uruchomić nasłuchu na porcie 8080");
            return;
        }

        // The timer thread starts before the listener, so the 23 s limit is counted from here.
        Thread trd = new Thread(listenerThread);
        trd.Start();
        try
        {
            _tcpListener.Start();
        }
        catch (Exception ex)
        {
            UpdateResultMessage("Błąd podczas transmisji: " + ex.Message);
            trd.Abort();
            return;
        }

        UpdateResultMessage("Rozpoczęty nasłuch na porcie 8080");

        while (true)
        {
            Socket socket;
            try
            {
                // Blocks until a client connects; when the timer stops the listener this throws,
                // and that is reported as a timeout.
                socket = _tcpListener.AcceptSocket();
            }
            catch
            {
                UpdateResultMessage("Przekroczony czas oczekiwania...\nZakończono nasłuch na porcie 8080");
                trd.Abort();
                return;
            }

            // A socket that is not connected is ignored, and the loop waits for the next client.
            if (socket.Connected)
            {
                UpdateResultMessage(" Klient połączony..." + socket.RemoteEndPoint.ToString());

                var transmission = new NetworkStream(socket);

                int len = 0;
                int BufferSize = 32 * 1024;
                byte[] buff = new byte[BufferSize];
                Stream fileStream;
                int all_len = 0;

                // Reopens the file written above and takes its length as the base for the
                // percentage.
                fileStream = File.Open(XmlDataFile.NameBeforeCompletion(), FileMode.Open);
                int file_length = (int)fileStream.Length;
                try
                {
                    while (true)
                    {
                        Thread.Sleep(100);
                        len = fileStream.Read(buff, 0, BufferSize);
                        // Any bytes coming from the client mean it is sending too, so the transfer
                        // stops; the finally block still closes the streams and the listener.
                        if (transmission.DataAvailable)
                        {
                            UpdateResultMessage("Niezgodny tryb transmisji z terminalem");
                            trd.Abort();
                            return;
                        }
                        transmission.Write(buff, 0, len);
                        all_len += len;
                        // Example: for a 65536-byte file, after the first 32768-byte chunk this
                        // gives (int)(0.5 * 100) = 50; an empty file counts as 100 so nothing is
                        // divided by zero.
                        int progress = file_length == 0 ? 100 : (int)((float)all_len / file_length * 100);
                        if (progress > 100)
                            progress = 100;
                        UpdateTransmissionProgress(progress);
                        UpdateTransmissionMessage("Wysyłanie danych..." + all_len / 1024 + " KB [" + progress + " %]");
                        // The loop makes one more pass after the last data, where a zero-length
                        // Read writes nothing and reports the final total, and then ends.
                        if (len == 0)
                            break;
                    }
                }
                catch (Exception ex)
                {
                    UpdateResultMessage("Błąd podczas transmisji: " + ex.Message);
                    return;
                }
                finally
                {
                    // Runs on success, on error and on the early return, so the port is released
                    // whichever way the loop ends.
                    transmission.Close();
                    fileStream.Close();
                    socket.Close();
                    _tcpListener.Stop();
                }
                UpdateResultMessage("Zakończono wysyłanie danych");

                // Only the first connected client is served; the method returns without accepting
                // another.
                return;
            }
        }
    }

    // Pobieranie z kolektora do aplikacji
    public void FromDataCollector()
    {
        try
        {
            _tcpListener = new TcpListener(IPAddress.Any, 8080);
        }
        catch { }

        if (_tcpListener == null)
        {
            UpdateResultMessage("Błąd podczas transmisji: Nie można uruchomić nasłuchu na porcie 8080");
            return;
        }

        Thread trd = new Thread(listenerThread);
        trd.Start();
        try
        {
            _tcpListener.Start();
        }
        catch (Exception ex)
        {
            UpdateResultMessage("Błąd podczas transmisji: " + ex.Message);
            trd.Abort();
            return;
        }

        UpdateResultMessage("Rozpoczęty nasłuch na porcie 8080");

        while (true)
        {
            Socket socket;
            try
            {
                socket = _tcpListener.AcceptSocket();
            }
            catch
            {
                UpdateResultMessage("Przekroczony czas oczekiwania...\nZakończono nasłuch na porcie 8080");
                trd.Abort();
                return;
            }

            if (socket.Connected)
            {
                UpdateResultMessage(" Klient połączony..." + socket.RemoteEndPoint.ToString());

                var transmission = new NetworkStream(socket);

                int len = 0;
                int BufferSize = 32 * 1024;
                byte[] buff = new byte[BufferSize];
                Stream fileStream;
                int all_len = 0;
                // FileMode.Create truncates any existing file, so data from an earlier transfer
                // never mixes with this one.
                fileStream = File.Open(XmlDataFile.NameAfterCompletion(), FileMode.Create);
                UpdateResultMessage("Odbieranie...");
                try
                {
                    while (true)
                    {
                        Thread.Sleep(100);
                        // Read waits for data and returns 0 only when the client closes its side,
                        // which is the normal end of the transfer.
                        len = transmission.Read(buff, 0, BufferSize);
                        // When len is 0 this writes nothing, so the last pass only reports the
                        // total.
                        fileStream.Write(buff, 0, len);
                        all_len += len;
                        UpdateTransmissionMessage("Odbieranie..." + all_len / 1024 + " [KB]");
                        if (len == 0)
                            break;
                    }
                }
                catch (Exception ex)
                {
                    UpdateResultMessage("Błąd podczas transmisji: " + ex.Message);
                    return;
                }
                finally
                {
                    transmission.Close();
                    fileStream.Close();
                    socket.Close();
                    _tcpListener.Stop();
                }
                UpdateResultMessage("Zakończono odbieranie danych");

                return;
            }
        }
    }

    #region  methods
    /// <summary>
    /// These forward to the observer, so the transfer methods report without touching any window
    /// controls themselves.
    /// </summary>
    public void UpdateResultMessage(string message)
    {
        _observer.UpdateResultMessage(message);
    }

    public void UpdateTransmissionMessage(string message)
    {
        _observer.UpdateTransmissionMessage(message);
    }

    public void UpdateTransmissionProgress(int progress)
    {
        _observer.UpdateTransmissionProgress(progress);
    }

    #endregion
    #region Implementacja interfejsu IDisposable
    /// <summary>
    /// Stopping the listener also makes a blocked AcceptSocket throw, which ends a transfer that is
    /// still waiting.
    /// </summary>
    public void Dispose()
    { 
        CloseTcpConnection();
    }
    #endregion

    public void CloseTcpConnection()
    {
        if (_tcpListener != null)
        {
            // watek limitu czasu przerwany w trakcie Stop() zostawia sluchacza bez gniazda
            if (_tcpListener.Server != null && _tcpListener.Server.Connected)
                _tcpListener.Server.Disconnect(true);
            _tcpListener.Stop();
        }
    }
}
}
