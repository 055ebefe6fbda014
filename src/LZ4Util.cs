/*
 * Compresses a file into LZ4 form and expands it back through an LZ4Stream wrapped around a
 * FileStream, pumping bytes with CopyStream in 32 KB chunks. Both directions first delete any
 * existing output file, then close whichever streams were opened in a finally block. They differ
 * on failure: compression logs and rethrows, decompression only logs and returns normally.
 */
using System;
using System.IO;
using LZ4PCL;
using UnityEngine;

/// <summary>
/// LZ4 压缩包帮助类
/// </summary>
public class LZ4Util {
    /// <summary>
    /// 压缩文件
    /// </summary>
    /// <param name="inputFile">The input file.</param>
    /// <param name="outputFile">The output file.</param>
    public static void CompressFile(string inputFile, string outputFile) {
        // File.Delete runs outside the try, so an error here propagates without being logged.
        if (File.Exists(outputFile)) {
            File.Delete(outputFile);
        }
        FileStream inputFileStream = null;
        FileStream comsumerOutputFileStream = null;
        LZ4Stream lz4Stream = null;

        try {
            // 配置 LZ4 streams 使用1M的缓存
            inputFileStream = new FileStream(inputFile, FileMode.Open);
            comsumerOutputFileStream = new FileStream(outputFile, FileMode.Create);
            lz4Stream = new LZ4Stream(comsumerOutputFileStream, CompressionMode.Compress, true, true, 1024 * 1024);

            // 调用压缩
            // inputFileStream -LZ4-> comsumerOutputFileStream as Compress Mode
            CopyStream(inputFileStream, lz4Stream);

            // 刷新流,确保文件完整
            lz4Stream.Flush();
        } catch (Exception ex) {
            // Failures are logged and passed on to the caller.
            Debug.LogError(ex.ToString());
            // The bare throw keeps the original stack trace while the finally block still closes
            // the streams.
            throw;
        } finally {
            // The LZ4 stream is closed ahead of the file stream beneath it, so anything it still
            // writes on closing reaches a file that is still open.
            if (lz4Stream != null) {
                lz4Stream.Close();
                lz4Stream = null;
            }
            if (inputFileStream != null) {
                inputFileStream.Close();
                inputFileStream = null;
            }
            if (comsumerOutputFileStream != null) {
                comsumerOutputFileStream.Close();
                comsumerOutputFileStream = null;
            }
        }
    }

    /// <summary>
    /// 解压文件
    /// </summary>
    /// <param name="inputFile">The input file.</param>
    /// <param name="outputFile">The output file.</param>
    public static void DecompressFile(string inputFile, string outputFile) {
        if (File.Exists(outputFile)) {
            File.Delete(outputFile);
        }
        FileStream comsumerInputfileStream = null;
        LZ4Stream lz4Stream = null;
        FileStream outputFileStream = null;

        try {
            // 配置 LZ4 streams 使用1M的缓存
            comsumerInputfileStream = new FileStream(inputFile, FileMode.Open);
            // Here the LZ4 stream reads from the input file, the reverse of CompressFile where it
            // wraps the output.
            lz4Stream = new LZ4Stream(comsumerInputfileStream, CompressionMode.Decompress, true, false, 1024 * 1024);
            outputFileStream = new FileStream(outputFile, FileMode.Create);

            // use the stream
            CopyStream(lz4Stream, outputFileStream);

            // 刷新流,确保文件完整
            outputFileStream.Flush();
        } catch (Exception ex) {
            // No rethrow: a failed decompression returns normally, and the output file may hold
            // only the bytes copied before the error.
            Debug.LogError(ex.ToString());
        } finally {
            if (lz4Stream != null) {
                lz4Stream.Close();
                lz4Stream = null;
            }
            if (comsumerInputfileStream != null) {
                comsumerInputfileStream.Close();
                comsumerInputfileStream = null;
            }
            if (outputFileStream != null) {
                outputFileStream.Close();
                outputFileStream = null;
            }
        }
    }

    /// <summary>
    /// 复制流
    /// </summary>
    /// <param name="input">Input stream</param>
    /// <param name="output">Output stream.</param>
    public static void CopyStream(Stream input, Stream output) {
        // Copies until Read returns 0, writing only the bytes read, so a 70 KB input goes out as
        // 32 KB, 32 KB and 6 KB. Neither stream is flushed or closed here; the caller owns both.
        byte[] buffer = new byte[32 * 1024];
        while (true) {
            int read = input.Read(buffer, 0, buffer.Length);
            if (read <= 0) {
                return;
            }
            output.Write(buffer, 0, read);
        }
    }
}
