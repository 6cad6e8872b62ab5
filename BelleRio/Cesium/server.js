// The local web server of the Cesium map page. NodeJS (NodeJS.Designer.cs) runs it as
// `node server.js --port N` in the program's Cesium folder and waits for the "Connect to" line;
// an "Error" line (the port is taken) makes it try the next port. The page itself is handed to
// the browser by LoadHtml under http://localhost:N/Index_AFM.html; this server gives the files
// the page asks for from this folder: Kml/<flight>.kml, which the program writes, and the
// Cesium build and pictures, if present.
'use strict';
const http = require('http');
const fs = require('fs');
const path = require('path');

const portArg = process.argv.indexOf('--port');
const port = portArg > 0 ? Number(process.argv[portArg + 1]) : 8080;
const types = {
    '.html': 'text/html', '.js': 'application/javascript', '.css': 'text/css', '.json': 'application/json',
    '.kml': 'application/vnd.google-earth.kml+xml', '.png': 'image/png', '.gif': 'image/gif', '.jpg': 'image/jpeg'
};

const server = http.createServer((request, response) => {
    const file = path.join(__dirname, decodeURIComponent(request.url.split('?')[0]));
    if (!file.startsWith(__dirname + path.sep)) {
        response.writeHead(403);
        response.end();
        return;
    }
    fs.readFile(file, (error, data) => {
        if (error) {
            response.writeHead(404);
            response.end();
            return;
        }
        response.writeHead(200, { 'Content-Type': types[path.extname(file).toLowerCase()] || 'application/octet-stream' });
        response.end(data);
    });
});

server.on('error', (error) => {
    console.log('Error: ' + error.message);
    process.exit(1);
});
server.listen(port, 'localhost', () => console.log('Connect to http://localhost:' + port));
