#!/bin/sh
# Stand-in for the xMove Configurator: says that it started, also in xMoveConfigurator.log.
echo "xMove Configurator started $*" | tee xMoveConfigurator.log
