/*
 * Builds framed messages for a serial link and parses the frames that arrive on it. Most outgoing
 * frames are assembled in m_outputBuffer as HEADER_CHAR, address, message ID, optional data,
 * checksum and END_CHAR, with any control value escaped as BIT_STUFFING_CHAR followed by the value
 * XOR 0x60, and then written in one call. Incoming bytes reach m_serialPort_DataReceived, either
 * from the SerialPort event or from PollPort under Mono. Normally ADB_HandleReceivedChar unescapes
 * them into m_inputBuffer and, on END_CHAR, fills the shared m_adbMsg and raises MessageReceived.
 * After ADB_GetMeasuredData, the bytes are instead kept raw in m_measuredDataParts until the
 * expected count arrives. On both sides the checksum is the complement of the 8-bit sum of
 * address, ID and data, taken before escaping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Ports;

namespace ADB_Comm
{
    /// <summary>
    /// This class implements ADB Protocol
    /// </summary>
    class ADB_Protocol
    {
        /// <summary>
        /// ADB Comm types
        /// </summary>
        public enum ADB_Type : int
        {
            /// <summary>
            /// In MASTER mode ADB_ParseMessage skips the address check, so frames carrying any
            /// address are accepted.
            /// </summary>
            MASTER,
            /// <summary>
            /// In SLAVE mode a frame whose first byte differs from m_deviceAddress gets 4 added to
            /// its error value.
            /// </summary>
            SLAVE
        }

        /// <summary>
        /// Errrors which will be parsed from recived message
        /// </summary>
        public enum ADB_Msg_Errors : int
        {
            E_NONE, //No Errors detected
            E_INCORRECT_DATA_LENGTH, //Incorrect data length ro specified message
            E_TIMEOUT,
            /// <summary>
            /// Its ordinal, 3, is the amount ADB_ParseMessage adds to the error on a checksum
            /// mismatch.
            /// </summary>
            E_WRONG_CHECKSUM,
            /// <summary>
            /// Its ordinal, 4, is the amount ADB_ParseMessage adds for an address mismatch in SLAVE
            /// mode. The two additions are independent, so a frame failing both checks carries 7.
            /// </summary>
            E_WRONG_ADDRESS
        }

        /// <summary>
        /// Created once in the constructor; every send, DTR change and read goes through this
        /// instance.
        /// </summary>
        private SerialPort m_serialPort = null;
        /// <summary>
        /// Stays null until the PortName setter runs, because the constructor hands its portName
        /// straight to SerialPort without storing it here.
        /// </summary>
        private string m_portName = null;

        /// <summary>
        /// One instance reused for every received frame. ADB_ParseMessage overwrites its fields,
        /// and each MessageReceived event carries this same object.
        /// </summary>
        private ADB_Message m_adbMsg = null; 


        /// <summary>
        /// Basic class for even handling
        /// </summary>
        public class ADB_EventArgs
        {
            /// <summary>
            /// Refers to the shared m_adbMsg, so its fields change when the next frame is parsed. A
            /// handler that keeps a message needs to copy what it uses before then.
            /// </summary>
            public readonly ADB_Message message;

            public ADB_EventArgs(ADB_Message msg)
            {
                message = msg;
            }
        }

        //Defining which message was received
        public delegate void MessageReceivedEventHandler(Object sender, ADB_EventArgs e);
        /// <summary>
        /// Raised on whichever thread runs m_serialPort_DataReceived: a SerialPort event thread, or
        /// the PollPort thread under Mono.
        /// </summary>
        public event MessageReceivedEventHandler MessageReceived;

        /// <summary>
        /// Holds the unescaped bytes of the frame being received: address at index 0, ID at index
        /// 1, then the data, with the checksum last.
        /// </summary>
        byte[] m_inputBuffer;
        /// <summary>
        /// Twice c_maxPacketLength, 74 bytes, because escaping can turn each byte into two. A
        /// 32-byte ADB_SendArray frame with every byte escaped needs 2 * (32 + 3) + 2 = 72 bytes.
        /// </summary>
        byte[] m_outputBuffer;

        /// <summary>
        /// Count of unescaped bytes stored so far. A byte is wide enough because the count is reset
        /// on reaching c_maxPacketLength (37).
        /// </summary>
        byte m_inputBufferPointer;
        /// <summary>
        /// Running 8-bit sum of every unescaped byte since the last reset, including the checksum
        /// byte; it wraps modulo 256.
        /// </summary>
        byte m_calculatedChecksum;
        /// <summary>
        /// Sum of the address, ID and data of the frame being sent; it is complemented before being
        /// written.
        /// </summary>
        byte m_outChecksum;

        /// <summary>
        /// Set by BIT_STUFFING_CHAR and cleared after the next byte. It is kept as a field so an
        /// escape pair split across two reads still decodes correctly.
        /// </summary>
        bool m_bitStuffing;
        /// <summary>
        /// Write position in m_outputBuffer, and once the frame is complete, the byte count passed
        /// to Write. A byte covers the 74-byte buffer.
        /// </summary>
        byte m_outputLength;

        const int c_maxDataLength = 32;
        /// <summary>
        /// Upper bound on the unescaped bytes collected for one incoming frame; reaching it
        /// restarts collection at index 0.
        /// </summary>
        const int c_maxPacketLength = 37;

        //Header character
        const byte HEADER_CHAR = 0x1A;
        //End character
        const byte END_CHAR = 0x1F;
        //Bit stuffing character
        const byte BIT_STUFFING_CHAR = 0x1D;   // 00011101

        //Request for off-line measurement
        const byte READ_MEASURED_DATA_CHAR = 0x1B; //00011011

        private ADB_Type m_type;

        /// <summary>
        /// Compared with a received frame's first byte, but only when m_type is SLAVE.
        /// </summary>
        private byte m_deviceAddress;

        /// <summary>
        /// Set by OpenPort and ClosePort; IsOpen reports this flag rather than asking the
        /// SerialPort.
        /// </summary>
        private bool m_isOpen;

        //When requesting data from server (when data is longer than 32, receiving mode is activated
        bool m_recevingMeasuredData;
        /// <summary>
        /// Byte count ADB_GetMeasuredData waits for. Raw bytes are counted, with no unescaping or
        /// framing.
        /// </summary>
        ulong m_expectedDataLength;
        ulong m_receivedDataLength;

        /// <summary>
        /// Raw chunks in arrival order, one array per read. ADB_GetMeasuredData creates the list
        /// anew, so it is null before the first call.
        /// </summary>
        List<byte[]> m_measuredDataParts;

        /// <summary>
        /// A fresh array is allocated for each read, so the arrays stored in m_measuredDataParts
        /// are never overwritten by later reads.
        /// </summary>
        private byte[] spBuffer;

        //Constructor
        public ADB_Protocol(String portName, int baudRate, ADB_Type type, byte deviceAddress)
        {
            m_inputBuffer = new byte[c_maxPacketLength];
            m_outputBuffer = new byte[2 * c_maxPacketLength];

            // The port is not opened here. OpenPort has to run before any ADB_Send method, since
            // SerialPort.Write throws on a closed port.
            m_type = type;

            m_deviceAddress = deviceAddress;

            m_adbMsg = new ADB_Message();

            //Initialize Serial port
            m_serialPort = new SerialPort(portName, baudRate);
            //Initialize handle_dataReceived after data is received on com - port
            m_serialPort.DataReceived += m_serialPort_DataReceived;
        }

        /// <summary>
        /// Returns false only when this call opened the port. It returns true when the port was
        /// already open, or when Open threw one of the three caught exceptions; in that case
        /// m_isOpen stays false.
        /// </summary>
        public bool OpenPort()
        {
            bool returnValue = false;
            if (!m_serialPort.IsOpen)
            {
                try
                {
                    // After opening, DTR is held low until ActivateDevice raises it, and any bytes
                    // that arrived before the handler was attached are discarded.
                    m_serialPort.Open();

                    //Define DTR - pin
                    m_serialPort.DtrEnable = false;
                    //Discard input buffer
                    m_serialPort.DiscardInBuffer();
                    //Assign function´s handle
                    m_serialPort.DataReceived += m_serialPort_DataReceived;
                    // Mono never raises DataReceived, so there a background thread polls the port
                    // and calls the same handler until the port is closed.
                    if (Type.GetType("Mono.Runtime") != null)
                    {
                        // IsBackground lets the process exit without waiting for this polling
                        // loop.
                        new System.Threading.Thread(PollPort) { IsBackground = true }.Start();
                    }
                    // Indicate, that port is opened
                    m_isOpen = true;
                }
                catch (UnauthorizedAccessException)
                {
                    returnValue = true;
                }
                catch (IOException)
                {
                    returnValue = true;
                }
                catch (ArgumentException)
                {
                    returnValue = true;
                }
            }
            else
                returnValue = true;
            return (returnValue);
        }

        /// <summary>
        /// Returns true only when the port was open and is now closed, and false when there was
        /// nothing to close. DTR is dropped before Close so the line is left low, and the
        /// SerialPort is disposed as well as closed.
        /// </summary>
        public bool ClosePort()
        {
            if (m_serialPort.IsOpen)
            {
                //Deactivate dtr - pin
                m_serialPort.DtrEnable = false;
                //Close port
                m_serialPort.Close();
                m_serialPort.Dispose();
                //Indicate that port is closed
                m_isOpen = false;
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Raises DTR. When the port is closed it does nothing and reports nothing.
        /// </summary>
        public void ActivateDevice()
        {
            if (m_serialPort.IsOpen)
            {
                m_serialPort.DtrEnable = true;
            }
        }

        /// <summary>
        /// Lowers DTR, the same level that OpenPort and ClosePort leave. Ignored when the port is
        /// closed.
        /// </summary>
        public void DeactivateDevice()
        {
            if (m_serialPort.IsOpen)
            {
                m_serialPort.DtrEnable = false;
            }
        }

        //Parses received message
        private bool ADB_HandleReceivedChar(byte[] buffer)
        {
            // Runs each byte through a small state machine whose state (pointer, running checksum,
            // escape flag) lives in fields, so one frame can span several reads. It returns true
            // as soon as one frame ends, leaving any bytes after that END_CHAR in this chunk
            // unprocessed. It returns false when the chunk ends mid-frame.
            for (int i = 0; i < buffer.Length; i++)
            {
                //Buffer hadling
                if (m_inputBufferPointer >= c_maxPacketLength)
                {
                    // Reached after 37 unescaped bytes without a header. The partial frame is
                    // dropped and collection restarts at index 0, so a later END_CHAR parses only
                    // the bytes after the wrap.
                    m_inputBufferPointer = 0;
                    m_calculatedChecksum = 0;
                }

                
                //Header was received, start again
                if (buffer[i] == HEADER_CHAR)
                {
                    // A header anywhere restarts the frame, discarding any partial frame collected
                    // so far.
                    m_inputBufferPointer = 0;
                    m_calculatedChecksum = 0;
                }
                //Bit stuffing character
                else if (buffer[i] == BIT_STUFFING_CHAR)
                {
                    m_bitStuffing = true;
                }
                //End of message
                else if (buffer[i] == END_CHAR)
                {
                    //Parse rest of message
                    if (m_inputBufferPointer > 2)
                    {
                        // Reached only when at least the address, ID and checksum are stored; an
                        // END_CHAR after fewer bytes is ignored and the pointer keeps its value.
                        // The running sum included the checksum byte, so that byte is subtracted
                        // before complementing. Example: frame 1A 01 00 FE 1F stores 01 00 FE with
                        // sum 0xFF; subtracting 0xFE gives 0x01, and its complement 0xFE matches
                        // the received checksum.
                        m_calculatedChecksum -= m_inputBuffer[m_inputBufferPointer - 1];
                        m_calculatedChecksum = (byte)~m_calculatedChecksum;
                        
                        ADB_ParseMessage();

                        //Invoke event with data
                        OnMessageReceived(new ADB_EventArgs(m_adbMsg));

                        // Returns without resetting the pointer or sum; the next HEADER_CHAR
                        // resets them.
                        return true;
                    }
                }
                //Previous char was bit stuffing, so this one has to be inverted
                else if (m_bitStuffing)
                {
                    // The decoded value (received byte XOR 0x60) is both stored and summed, so 1D
                    // 7A yields 0x1A. The sender adds the original value to its checksum, so both
                    // sides sum the same bytes.
                    m_calculatedChecksum += (byte)(buffer[i] ^ 0x60);
                    m_inputBuffer[m_inputBufferPointer] = (byte)(buffer[i] ^ 0x60);
                    m_inputBufferPointer++;
                    m_bitStuffing = false;
                }
                //Cumulate char
                else
                {
                    // A plain byte is stored and added to the sum in one expression; the byte cast
                    // wraps the sum modulo 256.
                    m_calculatedChecksum = (byte)(m_calculatedChecksum + (m_inputBuffer[m_inputBufferPointer] = buffer[i]));
                    m_inputBufferPointer++;
                }
            }
            return false;
        }


        /// <summary>
        /// Splits m_inputBuffer into m_adbMsg. With a pointer of 5, data gets the two bytes at
        /// indices 2 and 3, and the checksum is index 4. It finishes by discarding the port's input
        /// buffer, so bytes queued behind this frame are lost.
        /// </summary>
        private void ADB_ParseMessage()
        {
            m_adbMsg.deviceAddress = m_inputBuffer[0];
            m_adbMsg.ID = m_inputBuffer[1];
            m_adbMsg.checksum = m_inputBuffer[m_inputBufferPointer - 1];

            // The caller guarantees the pointer is above 2, so the length is never negative. A
            // frame holding only address, ID and checksum yields an empty data array.
            m_adbMsg.data = new byte[m_inputBufferPointer - 3];
            for (int i = 0; i < (m_adbMsg.data.Length); i++)
                m_adbMsg.data[i] = m_inputBuffer[i + 2];

            // The error is built by adding amounts rather than picking one member: 0 when clean, 4
            // for a wrong address, 3 for a wrong checksum, 7 for both.
            m_adbMsg.error = (int)ADB_Msg_Errors.E_NONE;

            //Wrong message address
            if (m_adbMsg.deviceAddress != m_deviceAddress && m_type == ADB_Type.SLAVE)
            {
                m_adbMsg.error += 4;
            }

            //Detect error of incorrect checksum
            if (m_adbMsg.checksum != m_calculatedChecksum)
            {
                m_adbMsg.error += 3;
            }

            //Discart in buffer to transmit next message
            m_serialPort.DiscardInBuffer();
        }


        /// <summary>
        /// Writes a fixed, unescaped frame to address 1 with ID 0 and no data. Its checksum 0xFE is
        /// ~(1 + 0), the same bytes that ADB_SendSimpleRequest(1, 0) builds. Does nothing when the
        /// port is closed.
        /// </summary>
        public void WriteTest()
        {
            if (m_serialPort.IsOpen == true)
            {
                m_outputBuffer[0] = HEADER_CHAR;
                m_outputBuffer[1] = (byte)1;
                m_outputBuffer[2] = 0;
                m_outputBuffer[3] = 0xfe;
                m_outputBuffer[4] = END_CHAR;
                m_serialPort.Write(m_outputBuffer, 0, 5);
            }
        }

        /// <summary>
        /// Same frame with ID 1; the checksum is ~(1 + 1) = 0xFD.
        /// </summary>
        public void WriteTest1()
        {
            if (m_serialPort.IsOpen == true)
            {
                m_outputBuffer[0] = HEADER_CHAR;
                m_outputBuffer[1] = (byte)1;
                m_outputBuffer[2] = 1;
                m_outputBuffer[3] = 0xfd;
                m_outputBuffer[4] = END_CHAR;
                m_serialPort.Write(m_outputBuffer, 0, 5);
            }
        }

        /// <summary>
        /// Same frame with ID 2; the checksum is ~(1 + 2) = 0xFC.
        /// </summary>
        public void WriteTest2()
        {
            if (m_serialPort.IsOpen == true)
            {
                m_outputBuffer[0] = HEADER_CHAR;
                m_outputBuffer[1] = (byte)1;
                m_outputBuffer[2] = 2;
                m_outputBuffer[3] = 0xfc;
                m_outputBuffer[4] = END_CHAR;
                m_serialPort.Write(m_outputBuffer, 0, 5);
            }
        }

        /// <summary>
        /// Same frame with ID 5; the checksum is ~(1 + 5) = 0xF9.
        /// </summary>
        public void WriteTest3()
        {
            if (m_serialPort.IsOpen == true)
            {
                m_outputBuffer[0] = HEADER_CHAR;
                m_outputBuffer[1] = (byte)1;
                m_outputBuffer[2] = 5;
                m_outputBuffer[3] = 0xf9;
                m_outputBuffer[4] = END_CHAR;
                m_serialPort.Write(m_outputBuffer, 0, 5);
            }
        }
        

        //Function send only necessary information to initiate device
        public void ADB_SendSimpleRequest(byte devAdd, byte messageID)
        {
            // Builds a frame with no data. Each value is added to the checksum before
            // ADB_PutEscaped may rewrite it, so the sum uses the original bytes. Example: address
            // 1 with ID 0xE3 sums to 0xE4, whose complement 0x1B is a control value and goes out
            // as 1D 7B, giving 1A 01 E3 1D 7B 1F.
            m_outChecksum = 0;
            m_outputLength = 0;

            m_outputBuffer[m_outputLength] = HEADER_CHAR;
            m_outputLength++;

            m_outChecksum += devAdd;
            ADB_PutEscaped(devAdd);

            m_outChecksum += messageID;
            ADB_PutEscaped(messageID);

            m_outChecksum = (byte)~m_outChecksum;
            ADB_PutEscaped(m_outChecksum);

            m_outputBuffer[m_outputLength] = END_CHAR;
            m_outputLength++;

            m_serialPort.Write(m_outputBuffer, 0, m_outputLength);
        }


        //Writes one byte to the output buffer, escaped when it equals a control value
        private void ADB_PutEscaped(byte value)
        {
            // Escapes the four control values, READ_MEASURED_DATA_CHAR included. For example, 0x1F
            // goes out as 1D 7F, and the receiver's XOR 0x60 after BIT_STUFFING_CHAR restores
            // 0x1F. Every other value is copied unchanged.
            if (value == BIT_STUFFING_CHAR || value == HEADER_CHAR || value == END_CHAR || value == READ_MEASURED_DATA_CHAR)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;
                value = (byte)(value ^ 0x60);
            }
            m_outputBuffer[m_outputLength] = value;
            m_outputLength++;
        }

        //Function sends data specified by length
        public void ADB_SendArray(byte devAdd, byte messageID, byte[] dataToSend, byte length)
        {
            // Sends the first length bytes of dataToSend, which must hold at least that many. Each
            // control value costs two output bytes, so the worst case is 2 * (length + 3) + 2
            // bytes and must fit the 74-byte m_outputBuffer.
            m_outChecksum = 0;
            m_outputLength = 0;

            //Add header to output buffer
            m_outputBuffer[m_outputLength] = HEADER_CHAR;
            m_outputLength++;

            //Add device address to output buffer
            if (devAdd == BIT_STUFFING_CHAR || devAdd == HEADER_CHAR || devAdd == END_CHAR || devAdd == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                // The original devAdd, not the escaped byte, goes into the checksum, matching what
                // the receiver sums after decoding.
                m_outChecksum += devAdd;

                m_outputBuffer[m_outputLength] = (byte)(devAdd ^ 0x60);
                m_outputLength++;
            }
            else
            {
                // Stores the byte and adds it to the checksum in one expression.
                m_outChecksum += m_outputBuffer[m_outputLength] = devAdd;
                m_outputLength++;
            }

            //Add message type to output buffer
            if (messageID == BIT_STUFFING_CHAR || messageID == HEADER_CHAR || messageID == END_CHAR || messageID == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += messageID;

                m_outputBuffer[m_outputLength] = (byte)(messageID ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = messageID;
                m_outputLength++;
            }

            //Add data to output buffer
            for (byte i = 0; i < length; i++)
            {
                if (dataToSend[i] == BIT_STUFFING_CHAR || dataToSend[i] == HEADER_CHAR || dataToSend[i] == END_CHAR || dataToSend[i] == READ_MEASURED_DATA_CHAR/*00011011*/)
                {
                    m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                    m_outputLength++;

                    m_outChecksum += dataToSend[i];

                    m_outputBuffer[m_outputLength] = (byte)(dataToSend[i] ^ 0x60);
                    m_outputLength++;
                }
                else
                {
                    m_outChecksum += m_outputBuffer[m_outputLength] = dataToSend[i];
                    m_outputLength++;
                }
            }

            // Complement of the 8-bit sum. Example: address 2, ID 3 and data {0x10, 0x20} sum to
            // 0x35, giving a checksum of 0xCA.
            m_outChecksum = (byte)~m_outChecksum;

            // The checksum is escaped like any other byte, but it is final and is not added to the
            // sum.
            if (m_outChecksum == BIT_STUFFING_CHAR || m_outChecksum == HEADER_CHAR || m_outChecksum == END_CHAR || m_outChecksum == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outputBuffer[m_outputLength] = (byte)(m_outChecksum ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outputBuffer[m_outputLength] = m_outChecksum;
                m_outputLength++;
            }

            m_outputBuffer[m_outputLength] = END_CHAR;
            m_outputLength++;

            // Only m_outputLength bytes are written; the rest of the buffer may still hold bytes
            // from an earlier frame.
            m_serialPort.Write(m_outputBuffer, 0, m_outputLength);
        }
        

        //Function send simple byte type variable
        public void ADB_SendByte(byte devAdd, byte messageID, byte dataToSend)
        {
            // Same layout as ADB_SendArray with exactly one data byte. Example: address 1, ID 2
            // and data 0x1A go out as 1A 01 02 1D 7A E2 1F, because 1 + 2 + 0x1A = 0x1D and ~0x1D
            // = 0xE2.
            m_outChecksum = 0;
            m_outputLength = 0;

            //Add header to output buffer
            m_outputBuffer[m_outputLength] = HEADER_CHAR;
            m_outputLength++;

            //Add destination address to output buffer
            if (devAdd == BIT_STUFFING_CHAR ||
                devAdd == HEADER_CHAR ||
                devAdd == END_CHAR ||
                devAdd == READ_MEASURED_DATA_CHAR)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += devAdd;

                m_outputBuffer[m_outputLength] = (byte)(devAdd ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = devAdd;
                m_outputLength++;
            }

            //Add message ID to output buffer
            if (messageID == BIT_STUFFING_CHAR ||
                messageID == HEADER_CHAR ||
                messageID == END_CHAR ||
                messageID == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += messageID;

                m_outputBuffer[m_outputLength] = (byte)(messageID ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = messageID;
                m_outputLength++;
            }

            //Add data to output buffer
            if (dataToSend == BIT_STUFFING_CHAR ||
                dataToSend == HEADER_CHAR ||
                dataToSend == END_CHAR ||
                dataToSend == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += dataToSend;

                m_outputBuffer[m_outputLength] = (byte)(dataToSend ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = dataToSend;
                m_outputLength++;
            }

            m_outChecksum = (byte)~m_outChecksum;

            if (m_outChecksum == BIT_STUFFING_CHAR || 
                m_outChecksum == HEADER_CHAR || 
                m_outChecksum == END_CHAR || 
                m_outChecksum == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outputBuffer[m_outputLength] = (byte)(m_outChecksum ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outputBuffer[m_outputLength] = m_outChecksum;
                m_outputLength++;
            }

            m_outputBuffer[m_outputLength] = END_CHAR;
            m_outputLength++;

            m_serialPort.Write(m_outputBuffer, 0, m_outputLength);
        }


        //Function send simple word type variable
        public void ADB_SendWord(byte devAdd, byte messageID, ushort dataToSend)
        {
            // Sends the ushort high byte first. Example: address 1, ID 2 and 0x1234 go out as 1A
            // 01 02 12 34 B6 1F, because 1 + 2 + 0x12 + 0x34 = 0x49 and ~0x49 = 0xB6.
            m_outChecksum = 0;
            m_outputLength = 0;

            //Add header to output buffer
            m_outputBuffer[m_outputLength] = HEADER_CHAR;
            m_outputLength++;

            //Add destination address to output buffer
            if (devAdd == BIT_STUFFING_CHAR ||
                devAdd == HEADER_CHAR ||
                devAdd == END_CHAR ||
                devAdd == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += devAdd;

                m_outputBuffer[m_outputLength] = (byte)(devAdd ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = devAdd;
                m_outputLength++;
            }

            //Add message ID to output buffer
            if (messageID == BIT_STUFFING_CHAR ||
                messageID == HEADER_CHAR ||
                messageID == END_CHAR ||
                messageID == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += messageID;

                m_outputBuffer[m_outputLength] = (byte)(messageID ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = messageID;
                m_outputLength++;
            }

            //Add first half of data to output buffer
            if ((byte)(dataToSend >> 8) == BIT_STUFFING_CHAR ||
                (byte)(dataToSend >> 8) == HEADER_CHAR ||
                (byte)(dataToSend >> 8) == END_CHAR ||
                (byte)(dataToSend >> 8) == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                // The cast keeps only bits 8 to 15, and that byte is what is both compared and
                // summed.
                m_outChecksum += (byte)(dataToSend >> 8);

                m_outputBuffer[m_outputLength] = (byte)((byte)(dataToSend >> 8) ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = (byte)(dataToSend >> 8);
                m_outputLength++;
            }

            //Add second half of data to output buffer
            if ((byte)dataToSend == BIT_STUFFING_CHAR ||
                (byte)dataToSend == HEADER_CHAR ||
                (byte)dataToSend == END_CHAR ||
                (byte)dataToSend == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                // The cast keeps the low 8 bits.
                m_outChecksum += (byte)dataToSend;

                m_outputBuffer[m_outputLength] = (byte)((byte)dataToSend ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = (byte)dataToSend;
                m_outputLength++;
            }

            m_outChecksum = (byte)~m_outChecksum;

            if (m_outChecksum == BIT_STUFFING_CHAR ||
                m_outChecksum == HEADER_CHAR ||
                m_outChecksum == END_CHAR ||
                m_outChecksum == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outputBuffer[m_outputLength] = (byte)(m_outChecksum ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outputBuffer[m_outputLength] = m_outChecksum;
                m_outputLength++;
            }

            m_outputBuffer[m_outputLength] = END_CHAR;
            m_outputLength++;

            m_serialPort.Write(m_outputBuffer, 0, m_outputLength);
        }
        
        
        //Function send simple dword type variable
        public void ADB_SendDWord(byte devAdd, byte messageID, uint dataToSend)
        {
            // Sends the uint most significant byte first, each byte escaped on its own. For
            // example, 0x0102031B yields data bytes 01 02 03 1D 7B.
            m_outChecksum = 0;
            m_outputLength = 0;

            //Add header to output buffer
            m_outputBuffer[m_outputLength] = HEADER_CHAR;
            m_outputLength++;

            //Add destination address to output buffer
            if (devAdd == BIT_STUFFING_CHAR ||
                devAdd == HEADER_CHAR ||
                devAdd == END_CHAR ||
                devAdd == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = (byte)BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += devAdd;

                m_outputBuffer[m_outputLength] = (byte)(devAdd ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = devAdd;
                m_outputLength++;
            }

            //Add message ID to output buffer
            if (messageID == BIT_STUFFING_CHAR ||
                messageID == HEADER_CHAR ||
                messageID == END_CHAR ||
                messageID == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += messageID;

                m_outputBuffer[m_outputLength] = (byte)(messageID ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = messageID;
                m_outputLength++;
            }
            
            //Add highest byte of data to output buffer
            if ((byte)(dataToSend >> 24) == BIT_STUFFING_CHAR ||
                (byte)(dataToSend >> 24) == HEADER_CHAR ||
                (byte)(dataToSend >> 24) == END_CHAR ||
                (byte)(dataToSend >> 24) == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                // The shift followed by the byte cast isolates bits 24 to 31; the later steps take
                // bits 16 to 23, 8 to 15 and 0 to 7 in turn.
                m_outChecksum += (byte)(dataToSend >> 24);

                m_outputBuffer[m_outputLength] = (byte)((byte)(dataToSend >> 24) ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = (byte)(dataToSend >> 24);
                m_outputLength++;
            }

            //Add second biggest byte of data to output buffer
            if ((byte)(dataToSend >> 16) == BIT_STUFFING_CHAR ||
                (byte)(dataToSend >> 16) == HEADER_CHAR ||
                (byte)(dataToSend >> 16) == END_CHAR ||
                (byte)(dataToSend >> 16) == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += (byte)(dataToSend >> 16);

                m_outputBuffer[m_outputLength] = (byte)((byte)(dataToSend >> 16) ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = (byte)(dataToSend >> 16);
                m_outputLength++;
            }

            //Add second byte of data to output buffer
            if ((byte)(dataToSend >> 8) == BIT_STUFFING_CHAR ||
                (byte)(dataToSend >> 8) == HEADER_CHAR ||
                (byte)(dataToSend >> 8) == END_CHAR ||
                (byte)(dataToSend >> 8) == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += (byte)(dataToSend >> 8);

                m_outputBuffer[m_outputLength] = (byte)((byte)(dataToSend >> 8) ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = (byte)(dataToSend >> 8);
                m_outputLength++;
            }

            //Add second half of data to output buffer
            if ((byte)dataToSend == BIT_STUFFING_CHAR ||
                (byte)dataToSend == HEADER_CHAR ||
                (byte)dataToSend == END_CHAR ||
                (byte)dataToSend == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outChecksum += (byte)dataToSend;

                m_outputBuffer[m_outputLength] = (byte)((byte)dataToSend ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outChecksum += m_outputBuffer[m_outputLength] = (byte)dataToSend;
                m_outputLength++;
            }

            m_outChecksum = (byte)~m_outChecksum;

            if (m_outChecksum == BIT_STUFFING_CHAR ||
                m_outChecksum == HEADER_CHAR ||
                m_outChecksum == END_CHAR ||
                m_outChecksum == READ_MEASURED_DATA_CHAR/*00011011*/)
            {
                m_outputBuffer[m_outputLength] = BIT_STUFFING_CHAR;
                m_outputLength++;

                m_outputBuffer[m_outputLength] = (byte)(m_outChecksum ^ 0x60);
                m_outputLength++;
            }
            else
            {
                m_outputBuffer[m_outputLength] = m_outChecksum;
                m_outputLength++;
            }

            m_outputBuffer[m_outputLength] = END_CHAR;
            m_outputLength++;

            m_serialPort.Write(m_outputBuffer, 0, m_outputLength);
        }


        //Function calls just one special request containg only send one byte which is always same!
        public bool ReceivingMode
        {
            // True while raw measured data is being collected. Setting it false sends later reads
            // back to the frame parser, and m_serialPort_DataReceived clears it once enough bytes
            // arrive.
            get { return m_recevingMeasuredData; }
            set { m_recevingMeasuredData = value; }
        }
        /// <summary>
        /// Resets the chunk list and counters, switches receiving mode on, and then writes the
        /// single byte READ_MEASURED_DATA_CHAR with no header, checksum or end byte. The mode is
        /// set before the write so that no reply byte reaches the frame parser.
        /// </summary>
        public void ADB_GetMeasuredData(ulong expectedDataLength)
        {
            m_outChecksum = 0;
            m_outputLength = 0;

            m_measuredDataParts = new List<byte[]>();

            m_expectedDataLength = expectedDataLength;
            m_receivedDataLength = 0;

            m_recevingMeasuredData = true;

            m_outputBuffer[m_outputLength] = (byte)READ_MEASURED_DATA_CHAR;
            m_outputLength++;

            m_serialPort.Write(m_outputBuffer, 0, m_outputLength);
        }


        //Returns received message in class "ADB_Message"
        public ADB_Message ADB_Message
        {
            // Returns the shared instance, which holds the most recently parsed frame.
            get { return m_adbMsg; }
        }

        public String PortName
        {
            get { return m_portName; }
            // Renames the underlying port; SerialPort throws if this is done while the port is
            // open.
            set
            {
                m_portName = value;
                m_serialPort.PortName = m_portName;
            }
        }

        public bool IsOpen
        {
            get { return m_isOpen; }
        }

        public int DataDownloadProgress
        {
            // Raw bytes received divided by the expected count, as a percentage truncated toward
            // zero: 512 of 2048 gives 25. The value can pass 100, for example 2100 of 2048 gives
            // 102, because the final chunk is not trimmed.
            get { return (int)(((double)m_receivedDataLength / (double)m_expectedDataLength) * 100); }
        }


        /// <summary>
        /// Joins the chunks in arrival order into a new array whose length is their total, which
        /// can exceed the requested length. The array is returned through measData. It reads
        /// m_measuredDataParts, so ADB_GetMeasuredData has to have run first.
        /// </summary>
        public void GetDownloadedData(ref byte[] measData)
        {
            int index = 0;
            int dataLength = 0;
            byte[] data = null;

            foreach (byte[] array in m_measuredDataParts)
                dataLength += array.Length;

            data = new byte[dataLength];

            foreach (byte[] array in m_measuredDataParts)
            {
                if(index > 0)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        if (index + i >= data.Length)
                            break;
                        data[index + i] = array[i];
                    }
                        
                }
                else
                {
                    for (int i = 0; i < array.Length; i++)
                        data[i] = array[i];
                }

                index += array.Length;
            }

            measData = data;
        }


        /// <summary>
        /// Reads everything the port currently holds. In receiving mode the chunk is stored
        /// undecoded and counted; otherwise it goes to the frame parser. The event arguments are
        /// never read, which is why PollPort can pass null.
        /// </summary>
        private void m_serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int bufferLength = m_serialPort.BytesToRead;
            spBuffer = new byte[bufferLength];

            m_serialPort.Read(spBuffer, 0, bufferLength);

            if (!m_recevingMeasuredData)
            {
                ADB_HandleReceivedChar(spBuffer);
            }
            else
            {
                m_measuredDataParts.Add(spBuffer);
                m_receivedDataLength += (ulong)bufferLength;

                // Uses >= because a single read can carry more than the remaining bytes. After the
                // mode ends, later bytes go to the frame parser.
                if (m_receivedDataLength >= m_expectedDataLength)
                    m_recevingMeasuredData = false;
            }
        }

        /// <summary>
        /// Stands in for DataReceived under Mono. It ends when the port is closed or disposed
        /// (InvalidOperationException) or the line fails (IOException).
        /// </summary>
        private void PollPort()
        {
            try
            {
                while (m_serialPort.IsOpen)
                {
                    if (m_serialPort.BytesToRead > 0)
                        m_serialPort_DataReceived(m_serialPort, null);
                    // Sleeping 1 ms between checks keeps the loop from spinning while no data is
                    // waiting.
                    System.Threading.Thread.Sleep(1);
                }
            }
            catch (InvalidOperationException)
            {
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Invokes the subscribers synchronously, so ADB_HandleReceivedChar returns only after
        /// every handler has finished. It is virtual, so a subclass can intercept messages.
        /// </summary>
        protected virtual void OnMessageReceived(ADB_EventArgs e)
        {
            if (MessageReceived != null)
                MessageReceived(this, e);
        }
    }
}
